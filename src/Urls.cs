/*
 * Resolves the product's web addresses from per-product info, the UI language and build flags.
 * Most properties pass App.CommInfo values straight through. Purchase is the only one with
 * branching logic: it picks a store base by build type and appends the app type and version as a
 * query string. None of the properties cache their results, so each read reflects the current
 * settings.
 */
using Zenvitor.CommUtilities;
using ProductID = Zenvitor.CommUtilities.CommProduct.enumProductID;

namespace Zenvitor.VideoDownloadCapture
{
    public static class Urls
    {

        public static string HomePage
        {
            get
            {
                return App.CommInfo.ProductUrl;
            }
        }

        /// <summary>
        /// freesoft100 builds that are not SVR use a fixed reseller link with no query string.
        /// Ixdador builds return the store address unchanged. All other builds go on to the query
        /// step below.
        /// </summary>
        public static string Purchase
        {
            get
            {
                if (!App.IsSVR && AppSettings.AppType == "freesoft100")
                {
                    return "https://store.reseller.example/a/vendor/video-download";
                }
                else
                {
                    string url;
                    if (App.IsVelreDexVersion)
                    {
                        url = App.CommInfo.StoreUrl;
                    }
                    else if (App.IsIxdador)
                    {
                        url = App.CommInfo.StoreUrl;
                        return url;
                    }
                    else
                    {
                        if (Account.UseAccount)
                        {
                            // In account mode the store page sits under the language-specific home
                            // page, with the page name chosen by App.IsSVR.
                            url = string.Format("{0}/store/{1}.html", ZenvitorHome, App.IsSVR ? "streaming-video-recorder" : "video-download-capture");
                        }
                        else
                        {
                            url = App.CommInfo.StoreUrl;
                        }
                    }


                    // With no app type only the version is appended; otherwise the type comes
                    // first, so AppType cn gives the store address followed by ?cn&v= and the
                    // short version.
                    if (string.IsNullOrEmpty(AppSettings.AppType))
                        return url + "?v=" + App.ShortVersion;
                    else
                        return string.Format("{0}?{1}&v={2}", url, AppSettings.AppType, App.ShortVersion);
                }
            }
        }

        public static string Support
        {
            get
            {
                return App.CommInfo.SupportUrl;
            }
        }

        public static string FAQ
        {
            get
            {
                return App.CommInfo.FAQUrl;
            }
        }

        public static string Forum
        {
            get
            {
                // Gives an empty string for Simplified Chinese, so callers must treat an empty
                // result as no forum link.
                if (App.IsChineseSimplified)
                    return "";
                else
                    return App.CommInfo.ForumUrl;
            }
        }

        public static string Disclaimer
        {
            get
            {
                return "https://www.vendor.example/disclaimer";
            }
        }


        /// <summary>
        /// url of contribute page
        /// </summary>
        public static string SuggestSites
        {
            get
            {
                // Appends the applysite path to the language-specific support address.
                return CommProduct.GetSupportUrl(AppSettings.Language) + "/applysite";
            }
        }

        public static string ZenvitorHome
        {
            get
            {
                return CommProduct.GetHomePage(AppSettings.Language);
            }
        }

        public static string VelreDexMore
        {
            get
            {
                // The Japanese build of the IsVelreDexVersion edition gets a separate
                // download-center address.
                if (App.IsVelreDexJPVersion)
                    return "https://jp.brand.example/download-center";
                else
                    return "https://www.brand.example/download-center";
            }
        }

        public static string PhoneManagerHome
        {
            get
            {
                // Ixdador builds use a fixed partner product page; all other builds look up the
                // phone manager product's address for the current language.
                return
                    App.IsIxdador ? "https://www.partner.example/product/0102" :
                    CommUtilities.CommProduct.GetProductInfo(ProductID.PhoneManager, AppSettings.Language).ProductUrl;
            }
        }
    }
}
