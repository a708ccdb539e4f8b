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
            if (this.Button("Profile Photo"))
            {
                FB.API("/me/picture", HttpMethod.GET, this.ProfilePhotoCallback);
            }

            if (this.Button("Take and Upload Screenshot"))
            {
                this.StartCoroutine(this.TakeScreenshot());
            }

            this.LabelAndTextField("Request", ref this.apiQuery);
            if (this.Button("Send Request"))
            {
                FB.API(this.apiQuery, HttpMethod.GET, this.HandleResult);
            }
        }

        private void ProfilePhotoCallback(IGraphResult result)
        {
            this.profilePic = result.Texture;
            this.HandleResult(result);
        }

        /// <summary>
        /// Waits for the end of the frame, when the screen is drawn, then copies the full screen
        /// from the active render target into a new RGB texture without mipmaps.
        /// </summary>
        private System.Collections.IEnumerator TakeScreenshot()
        {
            yield return new WaitForEndOfFrame();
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
            Destroy(screenTexture);
            var form = new WWWForm();
            form.AddBinaryData("image", bytes, "InteractiveConsole.png");
            // Uploads the PNG as form field "image"; the answer is shown as the menu's result.
            FB.API("me/photos", Facebook.Unity.HttpMethod.POST, this.HandleResult, form);
        }
    }
}
