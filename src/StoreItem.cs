/*
 * Describes one purchasable item: its type, store product ID, optional discount product ID,
 * whether it is virtual, and a mutable bought flag. Two shared static instances are predefined.
 */
using UnityEngine;

/// <summary>
/// Store item.
/// </summary>
public class StoreItem {

    public static StoreItem Rocket = new StoreItem(StoreItemType.Rocket, false, "com.renvoro.goat.commando.rocket", string.Empty);
    /// <summary>
    /// This item is virtual and uses its type name as its ID, with an empty discount ID.
    /// </summary>
    public static StoreItem Unlockable_MachineGun = new StoreItem(StoreItemType.Unlockable_MachineGun, false, StoreItemType.Unlockable_MachineGun.ToString(), string.Empty, true);

    public StoreItemType itemType {
        get {
            return _type;
        }
    }
	/// <summary>
	/// This is the only property with a setter; every other value is fixed by the constructor.
	/// </summary>
	public bool isBought {
        get { 
            return _isBought;
        }
        set {
            _isBought = value;
        }
    }
	public string itemID {
        get { 
            return _ID;
        }
    }
	public string itemDiscountID {
        get { 
            return _discountID;
        }
    }
    public bool isVirtual {
        get { 
            return _isVirtual;
        }
    }

    private StoreItemType _type;
    private bool _isBought;
    private bool _isVirtual;
	private string _ID;
	private string _discountID;

	public StoreItem(StoreItemType type, bool isBought, string ID, string discountID, bool isVirtual = false){
		_type = type;
		_isBought = isBought;
		_ID = ID;
		_discountID = discountID;
        _isVirtual = isVirtual;
	}

    public override string ToString ()
    {
        // The text leaves out isVirtual.
        return string.Format ("[StoreItem: itemType={0}, isBought={1}, itemID={2}, itemDiscountID={3}]", itemType, isBought, itemID, itemDiscountID);
    }
}
