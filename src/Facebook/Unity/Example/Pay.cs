/*
 * Draws an editable product field and a Call Pay button, which starts a canvas payment for that
 * text and hands the answer to HandleResult.
 */
using Facebook.Unity;
using UnityEngine;

namespace Facebook.Unity.Example
{
    internal class Pay : MenuBase
    {
        /// <summary>
        /// JSON product text shown in the field, which the user may edit before paying.
        /// </summary>
        private string payProduct = "{\"id\":\"test_iap_consumable\"}";

        protected override void GetGui()
        {
            this.LabelAndTextField("Product", ref this.payProduct);
            if (this.Button("Call Pay"))
            {
                this.CallFBPay();
            }
        }

        private void CallFBPay()
        {
            FB.Canvas.Pay(this.payProduct, "purchaseitem", 1, null, null, null, null, null, this.HandleResult);
        }
    }
}
