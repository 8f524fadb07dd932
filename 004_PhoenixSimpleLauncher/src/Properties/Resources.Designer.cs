namespace PhoenixSimpleLauncher.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("PhoenixSimpleLauncher.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap p4fwallpaper => (global::System.Drawing.Bitmap)ResourceManager.GetObject("p4fwallpaper");

        internal static global::System.Drawing.Bitmap heroeswallpaper => (global::System.Drawing.Bitmap)ResourceManager.GetObject("heroeswallpaper");

        internal static global::System.Drawing.Bitmap ttlwallpaper => (global::System.Drawing.Bitmap)ResourceManager.GetObject("ttlwallpaper");

        internal static global::System.Drawing.Bitmap info_48px => (global::System.Drawing.Bitmap)ResourceManager.GetObject("info_48px");

        internal static global::System.Drawing.Bitmap connection_status_on_48px => (global::System.Drawing.Bitmap)ResourceManager.GetObject("connection_status_on_48px");

        internal static global::System.Drawing.Bitmap connection_status_off_48px => (global::System.Drawing.Bitmap)ResourceManager.GetObject("connection_status_off_48px");
    }
}
