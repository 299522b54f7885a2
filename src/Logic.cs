using UnityEngine;

public static class Logic
{
    public static float xWidth;
    public static bool isIdle, isPause, INTRO;
    public static int mapIndex, VehicleIndex;

    public static void PAUSE()
    {
        isPause = true;
        Time.timeScale = 0;
    }

    public static void UNPAUSE()
    {
        isPause = false;
        Time.timeScale = 1;
    }
}
