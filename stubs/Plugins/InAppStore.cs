// Stand-in for the in-app billing plug-in: a store that answers unpaid. Only a test's own call can
// make it answer paid (answerPaid is internal, visible to the tests alone); then a bought
// "remove_ads" sets "RemoveAds" to 1.
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: InternalsVisibleTo("Tests")]

public class InAppStore : MonoBehaviour
{
	internal static bool answerPaid;

	public void purchaseInApp(string productId)
	{
		if (!answerPaid)
		{
			Debug.Log("InAppStore " + productId + ": not paid");
			return;
		}
		Debug.Log("InAppStore " + productId + ": paid");
		if (productId == "remove_ads")
		{
			PlayerPrefs.SetInt("RemoveAds", 1);
		}
	}
}
