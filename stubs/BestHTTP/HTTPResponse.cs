// Stand-in for BestHTTP: a response body.
namespace BestHTTP
{
    public class HTTPResponse
    {
        public string DataAsText { get; private set; }

        internal HTTPResponse(string text)
        {
            DataAsText = text;
        }
    }
}
