/*
 * Wraps request-reply calls on the shared network service, one group of methods per request type,
 * covering consumable items, exclusive skills and chips, mail, fragments, friend stamina, gifts
 * and hero skins. Each static wrapper hands its request to
 * ServiceNetworkManager.Instance.Service.InvokeMethod together with a keepOneInstance flag and an
 * adapter delegate. The adapter casts the untyped NetCommand reply to the matching
 * purchase.Callback type and passes it, with the NetHead header, to the caller's callback. In each
 * pair, the short overload fixes the flag at true and the long one forwards the caller's value.
 * The private PlaceHolder methods call the short overloads with a freshly constructed request and
 * a callback that does nothing.
 */
using CitrusNet = EvdeRex;
using QuaviNor;
using UnityEngine;
using System;

namespace HotfixProject
{
	public partial class HotfixNetWorkManager
	{
        /// <summary>
        /// Hands a default-constructed PlayerRequestUseMushroom to UseMushroomAsync with a callback
        /// whose body is empty, so neither the header nor the reply is looked at here.
        /// </summary>
        private void UseMushroomPlaceHolder()
    {
        UseMushroomAsync(new purchase.PlayerRequestUseMushroom(), delegate(CitrusNet.Phobos.NetHead header, purchase.CallbackUseMushroom reply)
        {
        }
        );
    }

    /// <summary>
    /// Short overload: the caller cannot choose keepOneInstance, because the constant true is
    /// passed to InvokeMethod. The method returns nothing, so the reply reaches the caller only
    /// through callback, and any work that needs the reply belongs inside that delegate.
    /// </summary>
    public static void HotfixAsync(purchase.PlayerRequestHotfix args, System.Action<CitrusNet.Phobos.NetHead, purchase.CallbackHotfix> callback)
    {
        // ServiceNetworkManager.Instance is read on every call rather than kept in a field, so the
        // wrapper uses whatever service the singleton holds at the moment of the request. The
        // anonymous delegate turns the service's untyped (NetHead, NetCommand) callback into the
        // typed one the caller supplied.
        ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate(CitrusNet.Phobos.NetHead header, CitrusNet.NetCommand reply)
        {
            // With ?. the arguments are evaluated only when callback is non-null, so a null
            // callback means no cast and the reply is dropped without error. With a callback set,
            // a reply of any other type makes the explicit cast throw InvalidCastException before
            // the caller sees anything, and a null reply arrives as null.
            callback?.Invoke(header, (purchase.CallbackHotfix)reply);

        }
        );
    }

    /// <summary>
    /// Long overload, identical to the short one apart from the flag. HotfixAsync(true, args, cb)
    /// does exactly what HotfixAsync(args, cb) does, and only a false value behaves differently, in
    /// whatever way InvokeMethod treats it.
    /// </summary>
    public static void HotfixAsync(bool keepOneInstance, purchase.PlayerRequestHotfix args, System.Action<CitrusNet.Phobos.NetHead, purchase.CallbackHotfix> callback)
    {
        // The caller's flag takes the argument slot that the short overload fills with the
        // constant true.
        ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate(CitrusNet.Phobos.NetHead header, CitrusNet.NetCommand reply)
        {
            // The header object from the service goes to the caller unchanged; only the reply is
            // converted.
            callback?.Invoke(header, (purchase.CallbackHotfix)reply);

        }
        );
    }

    /// <summary>
    /// Sends an empty PlayerRequestHotfix through the short overload. Its callback is non-null even
    /// though it does nothing, so the adapter still performs the cast, and a mismatched reply would
    /// still throw here.
    /// </summary>
    private void HotfixPlaceHolder()
    {
        HotfixAsync(new purchase.PlayerRequestHotfix(), delegate(CitrusNet.Phobos.NetHead header, purchase.CallbackHotfix reply)
        {
        }
        );
    }

    /// <summary>
    /// Same wrapping as HotfixAsync for the equip request. Request and reply types are paired only
    /// by name, and the cast in the adapter is the one place where that pairing is checked at run
    /// time.
    /// </summary>
    public static void EquipConsumableItemAsync(purchase.PlayerRequestEquipConsumableItem args, System.Action<CitrusNet.Phobos.NetHead, purchase.CallbackEquipConsumableItem> callback)
    {
        ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate(CitrusNet.Phobos.NetHead header, CitrusNet.NetCommand reply)
        {
            // If the service answered this request with some other Callback type, this cast would
            // throw instead of handing the caller an object of the wrong shape.
            callback?.Invoke(header, (purchase.CallbackEquipConsumableItem)reply);

        }
        );
    }

    /// <summary>
    /// Calling this with keepOneInstance set to true is equivalent to the overload above.
    /// </summary>
    public static void EquipConsumableItemAsync(bool keepOneInstance, purchase.PlayerRequestEquipConsumableItem args, System.Action<CitrusNet.Phobos.NetHead, purchase.CallbackEquipConsumableItem> callback)
    {
        ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate(CitrusNet.Phobos.NetHead header, CitrusNet.NetCommand reply)
        {
            callback?.Invoke(header, (purchase.CallbackEquipConsumableItem)reply);

        }
        );
    }

    /// <summary>
    /// Builds a request with default field values and ignores the outcome; nothing is stored from
    /// the reply.
    /// </summary>
    private void EquipConsumableItemPlaceHolder()
    {
        EquipConsumableItemAsync(new purchase.PlayerRequestEquipConsumableItem(), delegate(CitrusNet.Phobos.NetHead header, purchase.CallbackEquipConsumableItem reply)
        {
        }
        );
    }

    /// <summary>
    /// Counterpart of the equip wrapper. These wrappers put no order on two requests, so to send an
    /// unequip only after an equip has answered, start it from inside the equip callback.
    /// </summary>
    public static void UnEquipConsumableItemAsync(purchase.PlayerRequestUnEquipConsumableItem args, System.Action<CitrusNet.Phobos.NetHead, purchase.CallbackUnEquipConsumableItem> callback)
    {
        ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate(CitrusNet.Phobos.NetHead header, CitrusNet.NetCommand reply)
        {
            // The header and the cast reply are delivered together in one call, so the callback
            // never sees one without the other.
            callback?.Invoke(header, (purchase.CallbackUnEquipConsumableItem)reply);

        }
        );
    }

    /// <summary>
    /// Forwards keepOneInstance as given and is otherwise the same as the short unequip overload.
    /// </summary>
    public static void UnEquipConsumableItemAsync(bool keepOneInstance, purchase.PlayerRequestUnEquipConsumableItem args, System.Action<CitrusNet.Phobos.NetHead, purchase.CallbackUnEquipConsumableItem> callback)
    {
        ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate(CitrusNet.Phobos.NetHead header, CitrusNet.NetCommand reply)
        {
            callback?.Invoke(header, (purchase.CallbackUnEquipConsumableItem)reply);

        }
        );
    }

    /// <summary>
    /// Passes a new PlayerRequestUnEquipConsumableItem and an empty handler to the short overload,
    /// so the flag sent is true.
    /// </summary>
    private void UnEquipConsumableItemPlaceHolder()
    {
        UnEquipConsumableItemAsync(new purchase.PlayerRequestUnEquipConsumableItem(), delegate(CitrusNet.Phobos.NetHead header, purchase.CallbackUnEquipConsumableItem reply)
        {
        }
        );
    }

    /// <summary>
    /// Upgrade request for the item on the body. It has the same shape as the bag variant below,
    /// but the two use different request and reply types, so their replies cannot be mixed without
    /// the cast throwing.
    /// </summary>
    public static void UpgradeConsumableItemOnBodyAsync(purchase.PlayerRequestUpgradeConsumableItemOnBody args, System.Action<CitrusNet.Phobos.NetHead, purchase.CallbackUpgradeConsumableItemOnBody> callback)
    {
        ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate(CitrusNet.Phobos.NetHead header, CitrusNet.NetCommand reply)
        {
            // The cast target must stay CallbackUpgradeConsumableItemOnBody. Changing it to the
            // bag callback type would make every reply to this request fail the cast.
            callback?.Invoke(header, (purchase.CallbackUpgradeConsumableItemOnBody)reply);

        }
        );
    }

    /// <summary>
    /// The only difference from the overload above is that keepOneInstance comes from the caller.
    /// </summary>
    public static void UpgradeConsumableItemOnBodyAsync(bool keepOneInstance, purchase.PlayerRequestUpgradeConsumableItemOnBody args, System.Action<CitrusNet.Phobos.NetHead, purchase.CallbackUpgradeConsumableItemOnBody> callback)
    {
        ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate(CitrusNet.Phobos.NetHead header, CitrusNet.NetCommand reply)
        {
            callback?.Invoke(header, (purchase.CallbackUpgradeConsumableItemOnBody)reply);

        }
        );
    }

    /// <summary>
    /// Sends the on-body upgrade request with default contents and drops the reply.
    /// </summary>
    private void UpgradeConsumableItemOnBodyPlaceHolder()
    {
        UpgradeConsumableItemOnBodyAsync(new purchase.PlayerRequestUpgradeConsumableItemOnBody(), delegate(CitrusNet.Phobos.NetHead header, purchase.CallbackUpgradeConsumableItemOnBody reply)
        {
        }
        );
    }

    /// <summary>
    /// Upgrade request for an item in the bag, wrapped the same way as the on-body variant but with
    /// its own request and reply types.
    /// </summary>
    public static void UpgradeConsumableItemInBagAsync(purchase.PlayerRequestUpgradeConsumableItemInBag args, System.Action<CitrusNet.Phobos.NetHead, purchase.CallbackUpgradeConsumableItemInBag> callback)
    {
        ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate(CitrusNet.Phobos.NetHead header, CitrusNet.NetCommand reply)
        {
            // A null callback skips this whole call, including the cast, because of the
            // null-conditional operator.
            callback?.Invoke(header, (purchase.CallbackUpgradeConsumableItemInBag)reply);

        }
        );
    }

    /// <summary>
    /// Forwards the caller's keepOneInstance; the value true matches the short overload.
    /// </summary>
    public static void UpgradeConsumableItemInBagAsync(bool keepOneInstance, purchase.PlayerRequestUpgradeConsumableItemInBag args, System.Action<CitrusNet.Phobos.NetHead, purchase.CallbackUpgradeConsumableItemInBag> callback)
    {
        ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate(CitrusNet.Phobos.NetHead header, CitrusNet.NetCommand reply)
        {
            callback?.Invoke(header, (purchase.CallbackUpgradeConsumableItemInBag)reply);

        }
        );
    }

    /// <summary>
    /// Default-constructed bag upgrade request with an empty handler.
    /// </summary>
    private void UpgradeConsumableItemInBagPlaceHolder()
    {
        UpgradeConsumableItemInBagAsync(new purchase.PlayerRequestUpgradeConsumableItemInBag(), delegate(CitrusNet.Phobos.NetHead header, purchase.CallbackUpgradeConsumableItemInBag reply)
        {
        }
        );
    }

    /// <summary>
    /// Wraps the exclusive skill unlock request in the same way. The callback receives the typed
    /// CallbackExclusiveSkillUnlock and does not need to cast it again.
    /// </summary>
    public static void ExclusiveSkillUnlockAsync(purchase.PlayerRequestExclusiveSkillUnlock args, System.Action<CitrusNet.Phobos.NetHead, purchase.CallbackExclusiveSkillUnlock> callback)
    {
        ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate(CitrusNet.Phobos.NetHead header, CitrusNet.NetCommand reply)
        {
            // The conversion happens here, inside the adapter, so callers never handle the raw
            // NetCommand.
            callback?.Invoke(header, (purchase.CallbackExclusiveSkillUnlock)reply);

        }
        );
    }

    /// <summary>
    /// Forwards the caller's flag in place of the fixed true.
    /// </summary>
    public static void ExclusiveSkillUnlockAsync(bool keepOneInstance, purchase.PlayerRequestExclusiveSkillUnlock args, System.Action<CitrusNet.Phobos.NetHead, purchase.CallbackExclusiveSkillUnlock> callback)
    {
        ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate(CitrusNet.Phobos.NetHead header, CitrusNet.NetCommand reply)
        {
            callback?.Invoke(header, (purchase.CallbackExclusiveSkillUnlock)reply);

        }
        );
    }

    /// <summary>
    /// Issues an unlock request with default fields and ignores both header and reply.
    /// </summary>
    private void ExclusiveSkillUnlockPlaceHolder()
    {
        ExclusiveSkillUnlockAsync(new purchase.PlayerRequestExclusiveSkillUnlock(), delegate(CitrusNet.Phobos.NetHead header, purchase.CallbackExclusiveSkillUnlock reply)
        {
        }
        );
    }

    /// <summary>
    /// Exclusive upgrade wrapper. It does no checks of its own on args, so a request with default
    /// or empty fields is passed to InvokeMethod exactly as given.
    /// </summary>
    public static void ExclusiveUpgradeAsync(purchase.PlayerRequestExclusiveUpgrade args, System.Action<CitrusNet.Phobos.NetHead, purchase.CallbackExclusiveUpgrade> callback)
    {
        ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate(CitrusNet.Phobos.NetHead header, CitrusNet.NetCommand reply)
        {
            // The reply is cast to CallbackExclusiveUpgrade; the chip upgrade below uses a
            // separate reply type.
            callback?.Invoke(header, (purchase.CallbackExclusiveUpgrade)reply);

        }
        );
    }

    /// <summary>
    /// Long form: same call with the keepOneInstance flag chosen by the caller.
    /// </summary>
    public static void ExclusiveUpgradeAsync(bool keepOneInstance, purchase.PlayerRequestExclusiveUpgrade args, System.Action<CitrusNet.Phobos.NetHead, purchase.CallbackExclusiveUpgrade> callback)
    {
        ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate(CitrusNet.Phobos.NetHead header, CitrusNet.NetCommand reply)
        {
            callback?.Invoke(header, (purchase.CallbackExclusiveUpgrade)reply);

        }
        );
    }

    private void ExclusiveUpgradePlaceHolder()
    {
        ExclusiveUpgradeAsync(new purchase.PlayerRequestExclusiveUpgrade(), delegate(CitrusNet.Phobos.NetHead header, purchase.CallbackExclusiveUpgrade reply)
        {
        }
        );
    }

    /// <summary>
    /// Wraps the exclusive skill select request. The header and the typed reply reach the callback
    /// in one call.
    /// </summary>
    public static void ExclusiveSkillSelectAsync(purchase.PlayerRequestExclusiveSkillSelect args, System.Action<CitrusNet.Phobos.NetHead, purchase.CallbackExclusiveSkillSelect> callback)
    {
        ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate(CitrusNet.Phobos.NetHead header, CitrusNet.NetCommand reply)
        {
            // The cast runs only when a callback is present, and a wrong reply type throws at this
            // point.
            callback?.Invoke(header, (purchase.CallbackExclusiveSkillSelect)reply);

        }
        );
    }

    /// <summary>
    /// Forwards the caller's keepOneInstance to InvokeMethod and is otherwise unchanged.
    /// </summary>
    public static void ExclusiveSkillSelectAsync(bool keepOneInstance, purchase.PlayerRequestExclusiveSkillSelect args, System.Action<CitrusNet.Phobos.NetHead, purchase.CallbackExclusiveSkillSelect> callback)
    {
        ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate(CitrusNet.Phobos.NetHead header, CitrusNet.NetCommand reply)
        {
            callback?.Invoke(header, (purchase.CallbackExclusiveSkillSelect)reply);

        }
        );
    }

    private void ExclusiveSkillSelectPlaceHolder()
    {
        ExclusiveSkillSelectAsync(new purchase.PlayerRequestExclusiveSkillSelect(), delegate(CitrusNet.Phobos.NetHead header, purchase.CallbackExclusiveSkillSelect reply)
        {
        }
        );
    }

    /// <summary>
    /// Wraps the chip inlay request; its reply type is CallbackExclusiveInlayChip, separate from
    /// the chip upgrade reply.
    /// </summary>
    public static void ExclusiveInlayChipAsync(purchase.PlayerRequestExclusiveInlayChip args, System.Action<CitrusNet.Phobos.NetHead, purchase.CallbackExclusiveInlayChip> callback)
    {
        ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate(CitrusNet.Phobos.NetHead header, CitrusNet.NetCommand reply)
        {
            callback?.Invoke(header, (purchase.CallbackExclusiveInlayChip)reply);

        }
        );
    }

    /// <summary>
    /// Long form of the inlay wrapper with the flag taken from the caller.
    /// </summary>
    public static void ExclusiveInlayChipAsync(bool keepOneInstance, purchase.PlayerRequestExclusiveInlayChip args, System.Action<CitrusNet.Phobos.NetHead, purchase.CallbackExclusiveInlayChip> callback)
    {
        ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate(CitrusNet.Phobos.NetHead header, CitrusNet.NetCommand reply)
        {
            callback?.Invoke(header, (purchase.CallbackExclusiveInlayChip)reply);

        }
        );
    }

    private void ExclusiveInlayChipPlaceHolder()
    {
        ExclusiveInlayChipAsync(new purchase.PlayerRequestExclusiveInlayChip(), delegate(CitrusNet.Phobos.NetHead header, purchase.CallbackExclusiveInlayChip reply)
        {
        }
        );
    }

    /// <summary>
    /// Wraps the chip upgrade request, following the same steps as the inlay wrapper above.
    /// </summary>
    public static void ExclusiveUpgradeChipAsync(purchase.PlayerRequestExclusiveUpgradeChip args, System.Action<CitrusNet.Phobos.NetHead, purchase.CallbackExclusiveUpgradeChip> callback)
    {
        ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate(CitrusNet.Phobos.NetHead header, CitrusNet.NetCommand reply)
        {
            callback?.Invoke(header, (purchase.CallbackExclusiveUpgradeChip)reply);

        }
        );
    }

    /// <summary>
    /// Passing true gives the same call as the short chip upgrade overload.
    /// </summary>
    public static void ExclusiveUpgradeChipAsync(bool keepOneInstance, purchase.PlayerRequestExclusiveUpgradeChip args, System.Action<CitrusNet.Phobos.NetHead, purchase.CallbackExclusiveUpgradeChip> callback)
    {
        ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate(CitrusNet.Phobos.NetHead header, CitrusNet.NetCommand reply)
        {
            callback?.Invoke(header, (purchase.CallbackExclusiveUpgradeChip)reply);

        }
        );
    }

    private void ExclusiveUpgradeChipPlaceHolder()
    {
        ExclusiveUpgradeChipAsync(new purchase.PlayerRequestExclusiveUpgradeChip(), delegate(CitrusNet.Phobos.NetHead header, purchase.CallbackExclusiveUpgradeChip reply)
        {
        }
        );
    }

    /// <summary>
    /// Wraps the chip fragment exchange; the reply is cast to CallbackExchangeChipFragment before
    /// the callback gets it.
    /// </summary>
    public static void ExchangeChipFragmentAsync(purchase.PlayerRequestExchangeChipFragment args, System.Action<CitrusNet.Phobos.NetHead, purchase.CallbackExchangeChipFragment> callback)
    {
        ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate(CitrusNet.Phobos.NetHead header, CitrusNet.NetCommand reply)
        {
            callback?.Invoke(header, (purchase.CallbackExchangeChipFragment)reply);

        }
        );
    }

    /// <summary>
    /// Long form of the exchange wrapper; keepOneInstance is forwarded as given.
    /// </summary>
    public static void ExchangeChipFragmentAsync(bool keepOneInstance, purchase.PlayerRequestExchangeChipFragment args, System.Action<CitrusNet.Phobos.NetHead, purchase.CallbackExchangeChipFragment> callback)
    {
        ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate(CitrusNet.Phobos.NetHead header, CitrusNet.NetCommand reply)
        {
            callback?.Invoke(header, (purchase.CallbackExchangeChipFragment)reply);

        }
        );
    }

    private void ExchangeChipFragmentPlaceHolder()
    {
        ExchangeChipFragmentAsync(new purchase.PlayerRequestExchangeChipFragment(), delegate(CitrusNet.Phobos.NetHead header, purchase.CallbackExchangeChipFragment reply)
        {
        }
        );
    }

    /// <summary>
    /// Single-mail receive wrapper. It adds nothing to the request, so whatever identifies the mail
    /// must already be set in args.
    /// </summary>
    public static void ReceiveMailAsync(purchase.PlayerRequestReceiveMail args, System.Action<CitrusNet.Phobos.NetHead, purchase.CallbackReceiveMail> callback)
    {
        ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate(CitrusNet.Phobos.NetHead header, CitrusNet.NetCommand reply)
        {
            callback?.Invoke(header, (purchase.CallbackReceiveMail)reply);

        }
        );
    }

    /// <summary>
    /// Same as the short receive overload apart from the caller-chosen flag.
    /// </summary>
    public static void ReceiveMailAsync(bool keepOneInstance, purchase.PlayerRequestReceiveMail args, System.Action<CitrusNet.Phobos.NetHead, purchase.CallbackReceiveMail> callback)
    {
        ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate(CitrusNet.Phobos.NetHead header, CitrusNet.NetCommand reply)
        {
            callback?.Invoke(header, (purchase.CallbackReceiveMail)reply);

        }
        );
    }

    private void ReceiveMailPlaceHolder()
    {
        ReceiveMailAsync(new purchase.PlayerRequestReceiveMail(), delegate(CitrusNet.Phobos.NetHead header, purchase.CallbackReceiveMail reply)
        {
        }
        );
    }

    /// <summary>
    /// Batch variant of the mail receive. It is a separate request and reply pair, so a batch reply
    /// is never cast to the single-mail callback type.
    /// </summary>
    public static void ReceiveMailBatchAsync(purchase.PlayerRequestReceiveMailBatch args, System.Action<CitrusNet.Phobos.NetHead, purchase.CallbackReceiveMailBatch> callback)
    {
        ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate(CitrusNet.Phobos.NetHead header, CitrusNet.NetCommand reply)
        {
            // The batch reply reaches the callback as a CallbackReceiveMailBatch; its contents are
            // left to the caller.
            callback?.Invoke(header, (purchase.CallbackReceiveMailBatch)reply);

        }
        );
    }

    /// <summary>
    /// Forwards keepOneInstance for the batch request.
    /// </summary>
    public static void ReceiveMailBatchAsync(bool keepOneInstance, purchase.PlayerRequestReceiveMailBatch args, System.Action<CitrusNet.Phobos.NetHead, purchase.CallbackReceiveMailBatch> callback)
    {
        ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate(CitrusNet.Phobos.NetHead header, CitrusNet.NetCommand reply)
        {
            callback?.Invoke(header, (purchase.CallbackReceiveMailBatch)reply);

        }
        );
    }

    private void ReceiveMailBatchPlaceHolder()
    {
        ReceiveMailBatchAsync(new purchase.PlayerRequestReceiveMailBatch(), delegate(CitrusNet.Phobos.NetHead header, purchase.CallbackReceiveMailBatch reply)
        {
        }
        );
    }

    /// <summary>
    /// Wraps the UseVAFragment request, used as its name stands, with its own reply type
    /// CallbackUseVAFragment.
    /// </summary>
    public static void UseVAFragmentAsync(purchase.PlayerRequestUseVAFragment args, System.Action<CitrusNet.Phobos.NetHead, purchase.CallbackUseVAFragment> callback)
    {
        ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate(CitrusNet.Phobos.NetHead header, CitrusNet.NetCommand reply)
        {
            callback?.Invoke(header, (purchase.CallbackUseVAFragment)reply);

        }
        );
    }

    /// <summary>
    /// Long form of the UseVAFragment wrapper with the caller's flag.
    /// </summary>
    public static void UseVAFragmentAsync(bool keepOneInstance, purchase.PlayerRequestUseVAFragment args, System.Action<CitrusNet.Phobos.NetHead, purchase.CallbackUseVAFragment> callback)
    {
        ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate(CitrusNet.Phobos.NetHead header, CitrusNet.NetCommand reply)
        {
            callback?.Invoke(header, (purchase.CallbackUseVAFragment)reply);

        }
        );
    }

    private void UseVAFragmentPlaceHolder()
    {
        UseVAFragmentAsync(new purchase.PlayerRequestUseVAFragment(), delegate(CitrusNet.Phobos.NetHead header, purchase.CallbackUseVAFragment reply)
        {
        }
        );
    }

    /// <summary>
    /// General fragment use wrapper. Its request and reply types are distinct from the
    /// UseVAFragment pair above.
    /// </summary>
    public static void UseFragmentAsync(purchase.PlayerRequestUseFragment args, System.Action<CitrusNet.Phobos.NetHead, purchase.CallbackUseFragment> callback)
    {
        ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate(CitrusNet.Phobos.NetHead header, CitrusNet.NetCommand reply)
        {
            callback?.Invoke(header, (purchase.CallbackUseFragment)reply);

        }
        );
    }

    /// <summary>
    /// Same call as the short overload when keepOneInstance is true.
    /// </summary>
    public static void UseFragmentAsync(bool keepOneInstance, purchase.PlayerRequestUseFragment args, System.Action<CitrusNet.Phobos.NetHead, purchase.CallbackUseFragment> callback)
    {
        ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate(CitrusNet.Phobos.NetHead header, CitrusNet.NetCommand reply)
        {
            callback?.Invoke(header, (purchase.CallbackUseFragment)reply);

        }
        );
    }

    private void UseFragmentPlaceHolder()
    {
        UseFragmentAsync(new purchase.PlayerRequestUseFragment(), delegate(CitrusNet.Phobos.NetHead header, purchase.CallbackUseFragment reply)
        {
        }
        );
    }

    /// <summary>
    /// Wraps sending friend stamina. The callback is where the caller learns the outcome, since
    /// nothing is returned.
    /// </summary>
    public static void SendFriendStaminaAsync(purchase.PlayerRequestSendFriendStamina args, System.Action<CitrusNet.Phobos.NetHead, purchase.CallbackSendFriendStamina> callback)
    {
        ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate(CitrusNet.Phobos.NetHead header, CitrusNet.NetCommand reply)
        {
            callback?.Invoke(header, (purchase.CallbackSendFriendStamina)reply);

        }
        );
    }

    /// <summary>
    /// Long form of the send wrapper with the flag from the caller.
    /// </summary>
    public static void SendFriendStaminaAsync(bool keepOneInstance, purchase.PlayerRequestSendFriendStamina args, System.Action<CitrusNet.Phobos.NetHead, purchase.CallbackSendFriendStamina> callback)
    {
        ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate(CitrusNet.Phobos.NetHead header, CitrusNet.NetCommand reply)
        {
            callback?.Invoke(header, (purchase.CallbackSendFriendStamina)reply);

        }
        );
    }

    private void SendFriendStaminaPlaceHolder()
    {
        SendFriendStaminaAsync(new purchase.PlayerRequestSendFriendStamina(), delegate(CitrusNet.Phobos.NetHead header, purchase.CallbackSendFriendStamina reply)
        {
        }
        );
    }

    /// <summary>
    /// Wraps receiving friend stamina, the counterpart of the send request, with its own reply
    /// type.
    /// </summary>
    public static void ReceiveFriendStaminaAsync(purchase.PlayerRequestReceiveFriendStamina args, System.Action<CitrusNet.Phobos.NetHead, purchase.CallbackReceiveFriendStamina> callback)
    {
        ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate(CitrusNet.Phobos.NetHead header, CitrusNet.NetCommand reply)
        {
            callback?.Invoke(header, (purchase.CallbackReceiveFriendStamina)reply);

        }
        );
    }

    /// <summary>
    /// Forwards keepOneInstance for the receive request.
    /// </summary>
    public static void ReceiveFriendStaminaAsync(bool keepOneInstance, purchase.PlayerRequestReceiveFriendStamina args, System.Action<CitrusNet.Phobos.NetHead, purchase.CallbackReceiveFriendStamina> callback)
    {
        ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate(CitrusNet.Phobos.NetHead header, CitrusNet.NetCommand reply)
        {
            callback?.Invoke(header, (purchase.CallbackReceiveFriendStamina)reply);

        }
        );
    }

    private void ReceiveFriendStaminaPlaceHolder()
    {
        ReceiveFriendStaminaAsync(new purchase.PlayerRequestReceiveFriendStamina(), delegate(CitrusNet.Phobos.NetHead header, purchase.CallbackReceiveFriendStamina reply)
        {
        }
        );
    }

    /// <summary>
    /// Gift request wrapper; its reply is cast to CallbackGift.
    /// </summary>
    public static void GiftAsync(purchase.PlayerRequestGift args, System.Action<CitrusNet.Phobos.NetHead, purchase.CallbackGift> callback)
    {
        ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate(CitrusNet.Phobos.NetHead header, CitrusNet.NetCommand reply)
        {
            callback?.Invoke(header, (purchase.CallbackGift)reply);

        }
        );
    }

    /// <summary>
    /// Long form of the gift wrapper; the flag is passed through to InvokeMethod.
    /// </summary>
    public static void GiftAsync(bool keepOneInstance, purchase.PlayerRequestGift args, System.Action<CitrusNet.Phobos.NetHead, purchase.CallbackGift> callback)
    {
        ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate(CitrusNet.Phobos.NetHead header, CitrusNet.NetCommand reply)
        {
            callback?.Invoke(header, (purchase.CallbackGift)reply);

        }
        );
    }

    private void GiftPlaceHolder()
    {
        GiftAsync(new purchase.PlayerRequestGift(), delegate(CitrusNet.Phobos.NetHead header, purchase.CallbackGift reply)
        {
        }
        );
    }

    /// <summary>
    /// Hero skin selection wrapper. Any change to local skin state would have to happen in the
    /// caller's callback, because this method keeps nothing.
    /// </summary>
    public static void SetHeroSkinAsync(purchase.PlayerRequestSetHeroSkin args, System.Action<CitrusNet.Phobos.NetHead, purchase.CallbackSetHeroSkin> callback)
    {
        ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate(CitrusNet.Phobos.NetHead header, CitrusNet.NetCommand reply)
        {
            callback?.Invoke(header, (purchase.CallbackSetHeroSkin)reply);

        }
        );
    }

    /// <summary>
    /// Same as the short SetHeroSkin overload except for the caller-supplied flag.
    /// </summary>
    public static void SetHeroSkinAsync(bool keepOneInstance, purchase.PlayerRequestSetHeroSkin args, System.Action<CitrusNet.Phobos.NetHead, purchase.CallbackSetHeroSkin> callback)
    {
        ServiceNetworkManager.Instance.Service.InvokeMethod(args, keepOneInstance, delegate(CitrusNet.Phobos.NetHead header, CitrusNet.NetCommand reply)
        {
            callback?.Invoke(header, (purchase.CallbackSetHeroSkin)reply);

        }
        );
    }

    private void SetHeroSkinPlaceHolder()
    {
        SetHeroSkinAsync(new purchase.PlayerRequestSetHeroSkin(), delegate(CitrusNet.Phobos.NetHead header, purchase.CallbackSetHeroSkin reply)
        {
        }
        );
    }

    /// <summary>
    /// Marks a new hero skin as clicked. Only the short form exists for this request, so it always
    /// sends true for the keepOneInstance slot.
    /// </summary>
    public static void MarkNewHeroSkinClickAsync(purchase.PlayerRequestMarkNewHeroSkinClick args, System.Action<CitrusNet.Phobos.NetHead, purchase.CallbackMarkNewHeroSkinClick> callback)
    {
        ServiceNetworkManager.Instance.Service.InvokeMethod(args, true, delegate(CitrusNet.Phobos.NetHead header, CitrusNet.NetCommand reply)
        {
            // As in every adapter here, a null callback skips the cast entirely, and a wrong reply
            // type throws before the caller is reached.
            callback?.Invoke(header, (purchase.CallbackMarkNewHeroSkinClick)reply);

        }
        );
    }
    }
}
