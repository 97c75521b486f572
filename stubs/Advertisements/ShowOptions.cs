// Stand-in for Unity Ads (UnityEngine.Advertisements): options of a show.
using System;

namespace UnityEngine.Advertisements
{
    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }
}
