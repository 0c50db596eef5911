// Stand-ins for the Android ad plugins (DirectTapPluginAndroid, ExchangerPluginAndroid): nothing to show.
public static class DirectTapPluginAndroid
{
    public class Screen
    {
        public Screen SetUseListener(bool useListener)
        {
            return this;
        }

        public Screen SetNoWait(bool noWait)
        {
            return this;
        }

        /// <summary>
        /// This shows nothing, unlike the plugin's screens, which display an ad.
        /// </summary>
        public void Show()
        {
        }
    }

    public class FullScreen : Screen
    {
    }

    public class FinishScreen : Screen
    {
    }

    public static class Icon
    {
        public static void MakeVisible(bool visible)
        {
        }
    }
}

public static class ExchangerPluginAndroid
{
    public static void ShowPrelude(bool useListener, object listener)
    {
    }

    public static void DismissPrelude()
    {
    }
}
