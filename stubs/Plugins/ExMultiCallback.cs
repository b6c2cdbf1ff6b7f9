// Stand-in for ex2D's exMultiCallback namespace; src only imports it, so it holds a bare marker type.
namespace exMultiCallback {
  public static class exMultiCallbackInfo {
  }
}
