// Stand-in for the publisher's link helpers: each opens its link through Application.OpenURL.
using UnityEngine;

public static class AGameUtils
{
	public static void rateUsLink() { Application.OpenURL("market://details?id=" + RateUsScript.PACKAGE_NAME); }

	public static void SendFeedbackMail() { Application.OpenURL("mailto:?subject=Feedback"); }

	public static void moreAppsLink() { Application.OpenURL("market://search?q=pub:"); }
}
