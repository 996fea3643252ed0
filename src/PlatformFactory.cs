/// <summary>
/// Installs the Android platform and data-center report implementations into Externs.PlatformAPIs
/// once; later calls, or an already set LibPlatform, only log, and the platform argument is only
/// logged.
/// </summary>
public class PlatformFactory : Externs.IPlatformFactory
{
    private bool inited;

    void Externs.IPlatformFactory.InitPlatform(string platform)
    {
        if(inited || Externs.PlatformAPIs.LibPlatform != null)
        {
            UnityEngine.Debug.Log("platform already inited");
            return;
        }

        UnityEngine.Debug.Log("InitPlatform: " + platform);
        Externs.PlatformAPIs.LibPlatform = new Platform_Android();
        Externs.PlatformAPIs.LibDataCenterReport = new DataCenter_Android();
        inited = true;
    }
}
