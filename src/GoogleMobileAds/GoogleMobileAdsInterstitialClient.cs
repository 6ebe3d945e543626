#define MONO

namespace GoogleMobileAds {
  using GoogleMobileAds.Api;

  using GoogleMobileAds.Common;
}
