// Stand-in of the media-center host (not the real host): log levels.
namespace MediaPortal.Services
{
    public enum Level
    {
        Error = 0,
        Warning = 1,
        Information = 2,
        Debug = 3
    }
}
