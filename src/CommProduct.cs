namespace Zenvitor.CommUtilities
{
    public class CommInfo
    {
        public class OrderUrls
        {
            public string Order { get; set; }
            public string Renew { get; set; }
        }

        /// <summary>
        /// The buy and renew addresses that the passport windows open.
        /// </summary>
        public static OrderUrls UrlInfo = new OrderUrls();

        public string ProductUrl { get; set; }
        public string StoreUrl { get; set; }
        public string SupportUrl { get; set; }
        public string FAQUrl { get; set; }
        public string ForumUrl { get; set; }
    }

    public static class CommProduct
    {
        public enum enumProductID
        {
            VideoDownloadCapture,
            StreamingVideoRecorder,
            PhoneManager
        }

        /// <summary>
        /// Indexed by (int)enumProductID, so this order must follow the enum's order.
        /// </summary>
        private static readonly string[] productSlugs = { "video-download-capture", "streaming-video-recorder", "phone-manager" };

        public static string GetHomePage(string language)
        {
            // The match is exact; any other language, null included, gets the default home page.
            switch (language)
            {
                case "Japanese":
                    return "https://jp.vendor.example";
                case "ChineseSimplified":
                    return "https://cn.vendor.example";
                default:
                    return "https://www.vendor.example";
            }
        }

        public static string GetSupportUrl(string language)
        {
            return GetHomePage(language) + "/support";
        }

        public static CommInfo GetProductInfo(enumProductID id, string language)
        {
            string home = GetHomePage(language);
            // An id cast from a number outside 0..2 throws IndexOutOfRangeException.
            string slug = productSlugs[(int)id];
            // A new object per call, so changing its fields does not affect later calls.
            return new CommInfo
            {
                ProductUrl = string.Format("{0}/{1}.html", home, slug),
                StoreUrl = string.Format("{0}/buy/{1}.html", home, slug),
                SupportUrl = string.Format("{0}/{1}", GetSupportUrl(language), slug),
                FAQUrl = string.Format("{0}/faq/{1}.html", home, slug),
                ForumUrl = string.Format("{0}/forum/{1}", home, slug)
            };
        }
    }
}
