// Stand-in for the Facebook SDK (Facebook.Unity): the signed-in token; nobody signs in, so there is none.
namespace Facebook.Unity
{
    public class AccessToken
    {
        public static AccessToken CurrentAccessToken
        {
            get { return null; }
        }
    }
}
