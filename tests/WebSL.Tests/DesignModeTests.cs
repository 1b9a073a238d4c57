using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using Stimulsoft.Report.WebSL;
using Xunit;

namespace WebSL.Tests
{
    /// <summary>
    /// Mono's System.Web reports DesignMode false for every control, so the design-mode drawing can't be reached
    /// through RenderControl here; what it rests on is GetImageUrl, which copies each frame image out of the
    /// control's resources into %Temp%.
    /// </summary>
    public class DesignModeTests
    {
        [Fact]
        public void DesignModeImagesAreCopiedFromTheResources()
        {
            var temp = Path.Combine(Path.GetTempPath(), "websl-design-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(temp);
            Environment.SetEnvironmentVariable("Temp", temp);
            var getImageUrl = typeof(StiWebViewerSL).GetMethod("GetImageUrl", BindingFlags.NonPublic | BindingFlags.Static);

            foreach (var name in new[] { "center", "top_left", "top_center", "top_right", "bottom_left", "bottom_center", "bottom_right" })
            {
                var path = (string)getImageUrl.Invoke(null, new object[] { "sl_" + name + ".gif" });
                Assert.Equal(Path.Combine(temp, "sl_" + name + ".gif"), path);
                using (var image = new Bitmap(path)) Assert.Equal(1, image.Width);
            }
            Directory.Delete(temp, true);
        }
    }
}
