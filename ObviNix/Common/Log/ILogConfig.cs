/*
 * Log configuration holding only a settable LogPath string.
 */
namespace ObviNix.Common.Log
{
    public interface ILogConfig
    {
        string LogPath { get; set; }
    }
}
