using UnityEngine;

/// <summary>
/// In-app purchase of the pro version through the store's billing service.
/// statePurchaseVesionProBool is true once the pro version is owned: no ads, no pro button,
/// device songs unlocked.
/// </summary>
public class PurchaseEric {

    public const string productVersionPro = "version_pro";
    public static bool statePurchaseVesionProBool;
    static PurchaseEric instance;

    public static PurchaseEric Instance() {
        if (instance == null)
            instance = new PurchaseEric();
        return instance;
    }

    public void PurchaseVersionPro() {
        // Only a paid answer from the store sets the pro state.
        if (Billing.Store.Purchase(productVersionPro))
            statePurchaseVesionProBool = true;
        Debug.Log("PurchaseVersionPro " + statePurchaseVesionProBool);
    }
}
