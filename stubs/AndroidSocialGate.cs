// Stand-in for the phone's share sheet from the Android social plug-in: nothing is shared here, the
// share is one printed line with its caption and message.
public static class AndroidSocialGate
{
    public static void StartShareIntent(string caption, string message, UnityEngine.Texture2D texture, string packageName)
    {
        System.Console.WriteLine("Share: " + caption + " / " + message);
    }
}
