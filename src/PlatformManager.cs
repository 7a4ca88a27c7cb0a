/*
 * Singleton that links the shop to the Android platform. PurchaseStuff calls AndroidPurchase on
 * the current Unity activity with the item ID. The public success and failure callbacks pass the
 * result on to ShopManager.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class PlatformManager : Singleton<PlatformManager>
{
    [DllImport("__Internal")]
    private static extern void BuyStuff(string stuffID);

    private void Start()
    {
        name = this.GetType().Name;
    }

    public void PurchaseStuff(string stuffID)
    {
        Debug.Log("PurchaseStuff with StuffID:" + stuffID);
        AndroidBuyStuff(stuffID);
    }
    // for IOS
    public void IAPSuccess(string bookID)
    {
        ShopManager.Instance.OnPurchaseSuccess();
    }

    public void IAPFailed(string bookID)
    {
        ShopManager.Instance.OnPurchaseFailed();
    }

    /// <summary>
    /// 创建JAVA活动环境
    /// </summary>
    /// <returns></returns>
    AndroidJavaObject GetJo()
    {
        // Reads the static currentActivity field of the UnityPlayer Java class, which only exists
        // in an Android player.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        return jo;
    }


    /// <summary>
    /// 安卓购买道具
    /// </summary>
    /// <param name="stuffID"></param>
    void AndroidBuyStuff(string stuffID)
    {
        GetJo().Call("AndroidPurchase", stuffID);
    }
    /// <summary>
    /// 安卓购买道具成功回调
    /// </summary>
    /// <param name="stuffID"></param>
    public void AndroidBuyStuffSuccess(string stuffID)
    {
        ShopManager.Instance.OnPurchaseSuccess();
    }
}
