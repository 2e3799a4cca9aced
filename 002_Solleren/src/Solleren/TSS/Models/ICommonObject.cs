/*
 * Opens a URL in a web view with a close callback, or a shop popup for an int price.
 */
using System;

namespace Solleren.TSS.Models
{
    public interface ICommonObject
    {        
        void OpenWithWebViewClosePanel(string url, Action closeCallBack);
        void OpenShopNotEnoughCPPopupWindow(int price);
    }
}
