// Stand-in for the Cymevio web helper (not served by any package registry): a form-encoded
// POST, or a GET with the items in the query string, of PostItems to Url.
using System.Collections.Specialized;
using System.Net;
using System.Text;

namespace Cymevio.Common.Web
{
    public class HttpPostSubmitter
    {
        public enum PostTypeEnum { Get, Post }

        public string Url;
        public PostTypeEnum Type = PostTypeEnum.Post;
        public NameValueCollection PostItems = new NameValueCollection();

        /// <summary>
        /// Returns the response body; a failed request throws WebException.
        /// </summary>
        public string Post()
        {
            using (var client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                if (Type == PostTypeEnum.Post)
                    return Encoding.UTF8.GetString(client.UploadValues(Url, "POST", PostItems));
                client.QueryString = PostItems;
                return client.DownloadString(Url);
            }
        }
    }
}
