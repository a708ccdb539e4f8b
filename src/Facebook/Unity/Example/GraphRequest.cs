using System.Collections;
using Facebook.Unity;
using UnityEngine;

namespace Facebook.Unity.Example
{
    internal class GraphRequest : MenuBase
    {
        private string apiQuery;
        private Texture2D profilePic;

        protected override void GetGui()
        {
        }

        private void ProfilePhotoCallback(IGraphResult result)
        {
        }

        /// <summary>
        /// Waits one frame, then copies the full screen from the active render target into a new
        /// RGB texture without mipmaps.
        /// </summary>
        private System.Collections.IEnumerator TakeScreenshot()
        {
            yield return null;
            // create the texture
            var screenTexture = new Texture2D(
                Screen.width,
                Screen.height,
                TextureFormat.RGB24,
                false);
            // put buffer into texture
            screenTexture.ReadPixels(
                new UnityEngine.Rect(0.0f, 0.0f, Screen.width, Screen.height),
                0,
                0);
            screenTexture.Apply();

            var bytes = screenTexture.EncodeToPNG();
            var form = new WWWForm();
            form.AddBinaryData("image", bytes, "InteractiveConsole.png");
            // Uploads the PNG as form field "image"; the callback is null, so the result is never
            // observed.
            FB.API("me/photos", Facebook.Unity.HttpMethod.POST, null, form);
        }
    }
}
