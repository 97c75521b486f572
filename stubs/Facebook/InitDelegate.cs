// Stand-in for the Facebook SDK (Facebook.Unity): the init callback.
namespace Facebook.Unity
{
    public delegate void InitDelegate();
}
