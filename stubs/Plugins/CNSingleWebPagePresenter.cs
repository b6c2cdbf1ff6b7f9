// Stand-in for the CNSingleWebPagePresenter plug-in: prints the page it would open in a web view.
using UnityEngine;

public static class CNSingleWebPagePresenter {
  public static void PresentPrivacyPolicy() {
    Engine.Log.WriteLine("CNSingleWebPagePresenter: open the privacy policy page");
  }

  public static void PresentTermsOfService() {
    Engine.Log.WriteLine("CNSingleWebPagePresenter: open the terms of service page");
  }
}
