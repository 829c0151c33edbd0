/*
 * Session desktop sizes. Values 0 and 1 pick the available area or full screen, 2–24 are fixed
 * resolutions, and 25 is a custom size.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public enum DesktopSize : uint
    {
        UseAvailableArea = 0,
        FullScreen = 1,
        /// <summary>
        /// Fixed sizes ascend by width, then by height; for example, 1280x720 is 8 and 1280x1024 is
        /// 12.
        /// </summary>
        W640xH480 = 2,
        W800xH600 = 3,
        W854xH480 = 4,
        W1024xH576 = 5,
        W1024xH768 = 6,
        W1152xH864 = 7,
        W1280xH720 = 8,
        W1280xH768 = 9,
        W1280xH800 = 10,
        W1280xH960 = 11,
        W1280xH1024 = 12,
        W1360xH768 = 13,
        W1366xH768 = 14,
        W1400xH1050 = 15,
        W1440xH900 = 16,
        W1600xH900 = 17,
        W1600xH1024 = 18,
        W1600xH1200 = 19,
        W1680xH1050 = 20,
        W1920xH1080 = 21,
        W1920xH1200 = 22,
        W1920xH1440 = 23,
        W2048xH1152 = 24,
        Custom = 25,

    };
}
