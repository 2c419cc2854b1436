/*
 * Keeps a UI element locked until its store item is bought. On each enable it checks whether the
 * item is already owned, and while enabled it listens for purchases of that item. Either path
 * unlocks it, and no shown path locks it again. ProcessState shows the locked or unlocked objects
 * and can hide the whole element. Clicking a locked element starts a purchase if the item is not
 * virtual.
 */
using UnityEngine;

public class UnlockByStore : MonoBehaviour
{
    public bool forceLocked;
    public GameObject[] showWhenLocked;
    public GameObject[] showWhenUnlocked;
    public UIWidget[] fadeOutWhenLocked;
    public StoreItemType unlockingStoreItem;
    public bool hideWhenUnlocked;

    private bool _locked = true;

    public bool isLocked { get { return _locked; } }

    void OnEnable()
    {
        // Subscribed before the state is processed, so hiding the object here unsubscribes it;
        // purchases made while disabled are picked up on the next enable.
        GameRoot.Store.onPurchaseSuccessful += HandleonPurchaseSuccessful;

        CheckState();
        ProcessState();
    }

    void HandleonPurchaseSuccessful(string productId)
    {
        StoreItem item = GameRoot.Store.FindItemByType(unlockingStoreItem);
        // Only the event for this item's product identifier unlocks; other purchases are ignored.
        if (productId == item.itemID)
        {
            Debug.Log("UnlockableItem " + name + " > unlock by -> " + unlockingStoreItem);
            _locked = false;
            ProcessState();
        }
    }

    void CheckState()
    {
        // Once unlocked, the store lookup is skipped.
        if (_locked)
        {
            StoreItem item = GameRoot.Store.FindItemByType(unlockingStoreItem);
            if (item.isBought)
            {
                Debug.Log("UnlockableItem " + name + " > unlock by -> " + unlockingStoreItem);
                _locked = false;
            }
        }
    }

    void ProcessState()
    {
        foreach (var x in showWhenLocked)
        {
            x.SetActive(_locked);
        }

        foreach (var x in showWhenUnlocked)
        {
            x.SetActive(!_locked);
        }

        if (hideWhenUnlocked && !_locked)
        {
            gameObject.SetActive(false);
        }
    }

    void OnDisable()
    {
        GameRoot.Store.onPurchaseSuccessful -= HandleonPurchaseSuccessful;
    }

    void OnClick()
    {
        if (_locked)
        {
            var item = GameRoot.Store.FindItemByType(unlockingStoreItem);
            // Virtual items are not purchased from here.
            if (!item.isVirtual) GameRoot.Store.Purchase(unlockingStoreItem);
        }
    }
}
