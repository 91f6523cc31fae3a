using UnityEngine;

public static class iOSReviewRequest
{
    // asks the store for a review, only on iPhone
    public static void Request()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            UnityEngine.iOS.Device.RequestStoreReview();
        }
    }
}
