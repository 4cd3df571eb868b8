/*
 * Runs a realm server in this process and drives it through real network game clients. Each test
 * opens a realm under its own id through PlayerRealm, logs one or two GamePlayer clients in, and
 * sends their job messages. It then polls with AdminLink.Until until the server's components or
 * the messages the clients received reach the expected state. Most checks therefore sit inside
 * wait predicates: one that never matches ends the test with a TimeoutException after 15 s.
 * BasketOfGrass, TerrainStock, Surface and PositionOf are shared steps, and the byte constants are
 * the action codes the clients send.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Artemis;
using RealmExplorer.Network;
using RealmExplorer.Rpg.Characters;
using RealmExplorer.Rpg.Inventory;
using RealmExplorer.Rpg.Items.Crafting;
using RealmExplorer.Server.Administration;
using RealmExplorer.Server.Components;
using RealmExplorer.Server.Components.Items;
using RealmExplorer.Server.Templates;
using RealmExplorer.Tests.ServerAPI;
using Xunit;

namespace RealmExplorer.Tests.Players
{
  /// <summary>
  /// Each player job through the server's message handlers, from game clients on the network,
  /// against a single-player realm with the Default scripts. Realm servers load the shared
  /// character customization definitions.
  /// </summary>
  [Collection("CharacterCustomizationDefinitions")]
  public class PlayerJobsTests
  {
    /// <summary>
    /// Inventory action codes, sent with a source slot, a target slot and, for Split and SplitDrop,
    /// a quantity.
    /// </summary>
    private const byte Swap = 1, Drop = 2, Split = 5, SplitDrop = 6;
    /// <summary>
    /// Terrain inventory action codes: Acquire adds volume of a voxel type to the player's stock
    /// and Consume takes it off, as the TerrainStock waits show (10 acquired, 1.25 consumed, 8.75
    /// left).
    /// </summary>
    private const byte Acquire = 1, Consume = 2;
    /// <summary>
    /// Container action codes for moving grass between the player's slots and a basket's slots; the
    /// Split ones carry a quantity.
    /// </summary>
    private const byte PutInto = 3, ContainerDrop = 6, SplitPutInto = 8, SplitTakeFrom = 9, ContainerSplitDrop = 10, ContainerSplit = 11;
    /// <summary>
    /// The voxel type gathered as grass; TerrainStock reads its volume as the second float of the
    /// terrain inventory message.
    /// </summary>
    private const byte GrassType = 1;

    [Fact]
    public void LoginListCreateSelectAndReadyBringTheCharacterItsTerrainAndTheRealmsTimeAndWeather()
    {
      // Every test uses its own realm id, and NewRealm deletes that realm's folder, so each test
      // starts from an empty realm; the year 1234 set here comes back in the time message.
      using (AdminLink link = PlayerRealm.Open(95001, s => s.RealmTime = new DateTime(1234, 5, 6)))
      using (GamePlayer player = PlayerRealm.Join(link))
      {
        // Single fails unless exactly one playable definition reached the client.
        CharacterCustomizationDefinition human = player.Definitions.Single();
        Assert.Equal(1, human.Id);
        Assert.True(human.Playable);

        ListedCharacters none = player.ListCharacters();
        Assert.Empty(none.Names);
        Assert.Equal(5, none.Max);

        // CreateCharacter and SelectCharacter return null on success and the refusal text
        // otherwise, which another test checks for "maximum".
        Assert.Null(player.CreateCharacter("Ayla", human.Id));
        ListedCharacters listed = player.ListCharacters();
        Assert.Equal("Ayla", listed.Names.Single());
        Assert.Equal(human.Id, listed.DefinitionIds.Single());
        Assert.Null(player.SelectCharacter(0));

        player.Ready();
        Assert.Equal("Ayla", player.Component(MessageHeaders.ComponentCharacter, player.EntityId, m => m.ReadString()));
        player.TransformOf(player.EntityId);
        // A terrain message whose first int is 2 carries a block; ints 1 to 3 are its block
        // coordinates, which must all lie between -1 and 1 around the spawn.
        Assert.All(player.Terrain(t => t[0] == 2).Skip(1).Take(3), c => Assert.InRange(c, -1, 1));
        // Reads past the fields that come ahead of the year before returning it.
        Assert.Equal(1234, player.Receive(MessageHeaders.ComponentTime, m => { m.ReadUInt64(); m.ReadBoolean(); m.ReadBoolean(); m.ReadFloat(); return m.ReadUInt16(); }));
        // The weather message only has to arrive.
        player.Receive(MessageHeaders.ComponentWeather, m => m.ReadUInt64());
      }
    }

    [Fact]
    public void ACharacterReenteringGetsItsTerrainWhenReadyComesAfterItsTransformWasProcessed()
    {
      using (AdminLink link = PlayerRealm.Open(95010))
      {
        ulong left;
        using (GamePlayer first = PlayerRealm.Enter(link, "Ayla"))
        {
          left = first.EntityId;
        }
        // The entity disappearing from the server shows that the character was saved on leaving.
        AdminLink.Until(() => link.Server.GetEntity(left) == null ? link : null, "the character saved on leaving");

        // Uses Join instead of Enter so that the test controls the order: select, wait for the
        // stored Transform, wait until it is no longer dirty, and only then send Ready.
        using (GamePlayer player = PlayerRealm.Join(link))
        {
          Assert.Null(player.SelectCharacter(0));
          Transform loaded = AdminLink.Until(() => link.Server.GetComponent<Transform>(link.Server.GetEntity(player.EntityId)), "the stored transform");
          AdminLink.Until(() => loaded.IsDirty ? null : loaded, "the transform processed");
          player.Ready();
          // Passes only if a block still arrives when Ready comes after the transform was
          // processed.
          player.Terrain(t => t[0] == 2);
        }
      }
    }

    [Fact]
    public void TheRealmSeedShapesTheGroundSurface()
    {
      // The same seed in two realms gives equal volumes, and another seed gives different ones.
      float[] apple = Surface(95011, "apple");
      Assert.Equal(apple, Surface(95012, "apple"));
      Assert.NotEqual(apple, Surface(95013, "pear"));
    }

    [Fact]
    public void AnAccountKeepsAtMostMaxCharactersAndADeletedOneLeavesTheList()
    {
      using (AdminLink link = PlayerRealm.Open(95002, s => s.MaxCharactersPerAccount = 2))
      using (GamePlayer player = PlayerRealm.Join(link))
      {
        Assert.Null(player.CreateCharacter("Ayla", 1));
        Assert.Null(player.CreateCharacter("Bran", 1));
        Assert.Contains("maximum", player.CreateCharacter("Cora", 1));

        // Deleting index 0 moves Bran to index 0, so index 1 no longer exists and its selection
        // returns a refusal text; with one character left, Cora fits under the limit of 2.
        player.DeleteCharacter(0);
        Assert.Equal(new[] { "Bran" }, player.ListCharacters().Names);
        Assert.NotNull(player.SelectCharacter(1));
        Assert.Null(player.CreateCharacter("Cora", 1));
      }
    }

    [Fact]
    public void MovementTransformAndTalkReachTheOtherPlayerOnlyInRange()
    {
      using (AdminLink link = PlayerRealm.Open(95003))
      using (GamePlayer ayla = PlayerRealm.Enter(link, "Ayla"))
      using (GamePlayer bran = PlayerRealm.Enter(link, "Bran"))
      {
        ayla.MoveTo(1, 2, 3, 90);
        // Waits until Bran's copy of Ayla's transform shows x = 1; the values are x, y, z and
        // rotation.
        Assert.Equal(new[] { 1f, 2f, 3f, 90f }, bran.TransformOf(ayla.EntityId, t => t[0] == 1));
        ayla.Walk(true, 45);
        // Waits until the first boolean of Ayla's movement component, the forward flag, is true.
        bran.Component(MessageHeaders.ComponentMovement, ayla.EntityId, m => m.ReadBoolean(), forward => forward);

        ayla.Say("hello");
        ChatLine heard = bran.Hear(c => c.Text == "hello");
        Assert.Equal(ayla.EntityId, heard.SpeakerId);
        Assert.Equal("Ayla", heard.Name);
        Assert.Equal(ChatChannels.Talk, heard.Channel);

        // Beyond the talk range (150) Bran hears nothing; back beside Ayla he hears her again.
        bran.MoveTo(400, 0, 0, 0);
        // Waits on the server side so that the next Say is handled with Bran already 400 away.
        PositionOf(link, bran, 400);
        ayla.Say("far");
        // Ayla hearing "far" shows it was handled; had Bran heard it, the next Hear, which matches
        // any line from Ayla, would return "far" and fail.
        ayla.Hear(c => c.Text == "far");
        bran.MoveTo(0, 0, 0, 0);
        PositionOf(link, bran, 0);
        ayla.Say("near");
        Assert.Equal("near", bran.Hear(c => c.SpeakerId == ayla.EntityId).Text);

        // A command with an access mask runs only for an account in the realm's Admins list.
        ayla.Say("/kick Bran");
        ayla.Say("after");
        // The predicate also matches a "kicked" line, so a kick run for the non-admin account
        // would be returned ahead of "after" and fail the check.
        Assert.Equal("after", bran.Hear(c => c.Text == "after" || c.Text.StartsWith("kicked")).Text);
        // "singleplayer" is the account name the single-player login gives every player.
        link.Server.Settings.Admins.Add(new GameAdmin { AccountName = "singleplayer", Role = ServerAdminRole.Moderator });
        ayla.Say("/kick Bran");
        bran.Hear(c => c.Text == "kicked Bran");
      }
    }

    /// <summary>A chat command for the realm's admins only.</summary>
    [ChatCommand("kick", (ChatCommandPermissions)1)]
    private sealed class KickCommand : ChatCommandTemplate
    {
      /// <summary>
      /// Replies on the talk channel with "kicked " plus the text after the command, so "/kick
      /// Bran" yields "kicked Bran".
      /// </summary>
      public override void Process(Entity speaker, string text)
      {
        TextMessenger.SendTalkMessage(speaker, "kicked " + text);
      }
    }

    [Fact]
    public void GatheredGrassIsSplitMovedDroppedAndTakenBackAndTheActionBarSelects()
    {
      using (AdminLink link = PlayerRealm.Open(95004))
      using (GamePlayer player = PlayerRealm.Enter(link, "Ayla"))
      {
        player.TerrainInventoryAction(Acquire, GrassType, 30);
        // Waits until a Grass stack appears and takes its slot index; the following slot numbers
        // are relative to it.
        int grass = player.InventoryOf(player.EntityId, s => s.Any(i => i.Name == "Grass")).FindIndex(i => i.Name == "Grass");
        TerrainStock(player, 30);

        // Splitting 10 off the 30 leaves 20 and 10.
        player.InventoryAction(Split, (byte)grass, (byte)(grass + 1), 10);
        player.InventoryOf(player.EntityId, s => s[grass].Quantity == 20 && s[grass + 1].Quantity == 10);
        // The swap moves the 10 five slots on, leaving the slot after the grass empty.
        player.InventoryAction(Swap, (byte)(grass + 1), (byte)(grass + 5));
        player.InventoryOf(player.EntityId, s => s[grass + 1].Quantity == 0 && s[grass + 5].Quantity == 10);

        player.InventoryAction(Drop, (byte)(grass + 5), 0);
        ulong dropped = player.ItemEntity("Grass");
        player.InventoryOf(player.EntityId, s => s[grass + 5].Quantity == 0);
        // Picking the dropped 10 back up merges them into the grass stack: 20 + 10 = 30.
        player.Interact(dropped);
        player.InventoryOf(player.EntityId, s => s[grass].Quantity == 30);
        // Dropping 5 of the 30 leaves 25 and makes a new ground item, not the one picked up.
        player.InventoryAction(SplitDrop, (byte)grass, 0, 5);
        player.InventoryOf(player.EntityId, s => s[grass].Quantity == 25);
        Assert.NotEqual(dropped, player.ItemEntity("Grass"));

        player.SelectActionBarSlot(3);
        player.Component(MessageHeaders.ComponentActionBarSelection, player.EntityId, m => m.ReadByte(), slot => slot == 3);

        // A split into the head slot (10) is refused: grass is no headwear.
        var inventory = link.Server.GetComponent<RealmExplorer.Server.Components.Inventory.Inventory>(link.Server.GetEntity(player.EntityId));
        player.InventoryAction(Split, (byte)grass, 10, 5);
        // The server's action showing target slot 10 and type None means the split was handled;
        // the slot stays empty.
        AdminLink.Until(() => inventory.Action.TargetSlot == 10 && inventory.Action.ActionType == InventoryActionType.None ? inventory : null, "the split into the head slot handled");
        Assert.True(inventory.InventorySlots[10].IsEmpty);
      }
    }

    [Fact]
    public void ABasketIsCraftedFromTenGrassAndWithoutThemNothingIsBuilt()
    {
      using (AdminLink link = PlayerRealm.Open(95005))
      using (GamePlayer player = PlayerRealm.Enter(link, "Ayla"))
      {
        ushort basket = link.Server.GetTemplateId("Basket");
        Craft craft = link.Server.GetComponent<Craft>(link.Server.GetEntity(player.EntityId));
        // With no grass the craft finishes without building anything, and no Basket item exists.
        player.Craft(basket, 1, 0);
        AdminLink.Until(() => craft.Action.TemplateName == "Basket" && craft.Action.ActionType == CraftActionType.None ? craft : null, "craft done");
        Assert.Empty(link.Server.GetEntities(Aspect.All(typeof(Item))).Where(e => e.GetComponent<Item>().TemplateName == "Basket"));

        // Gathered grass makes the recipe craftable: 25 grass are enough for 2.5 baskets.
        player.TerrainInventoryAction(Acquire, GrassType, 25);
        // The craft component lists one recipe, craftable 2.5 times (25 grass / 10 per basket),
        // for the Basket template.
        player.Component(MessageHeaders.ComponentCraft, player.EntityId, m => m.ReadInt32() == 1 && m.ReadFloat() == 2.5f && m.ReadUInt16() == basket, listed => listed);
        // In stacks of 5 and 20 the recipe's 10 grass come from both, and the stock loses 10.
        int grass = player.InventoryOf(player.EntityId, s => s.Any(i => i.Name == "Grass")).FindIndex(i => i.Name == "Grass");
        // Splitting 20 off the 25 leaves stacks of 5 and 20.
        player.InventoryAction(Split, (byte)grass, (byte)(grass + 1), 20);
        player.InventoryOf(player.EntityId, s => s[grass + 1].Quantity == 20);
        player.Craft(basket, 1, 0);
        List<ItemSlot> slots = player.InventoryOf(player.EntityId, s => s.Any(i => i.Name == "Basket"));
        // 25 − 10 = 15 grass is left, in a single stack.
        Assert.Equal(15, slots.Single(i => i.Name == "Grass").Quantity);
        // Crafting also lowered the terrain stock from 25 to 15.
        TerrainStock(player, 15);
      }
    }

    [Fact]
    public void ABasketOnTheGroundTakesGrassOutOfTheTerrainStockAndTurns()
    {
      using (AdminLink link = PlayerRealm.Open(95006))
      using (GamePlayer player = PlayerRealm.Enter(link, "Ayla"))
      {
        ulong basket = BasketOfGrass(link, player);
        // Crafting took 10 grass from the stock; the other 10 went into the basket.
        TerrainStock(player, 10);
        // Putting the other 10 into the basket brings the stock from 10 to 0.
        TerrainStock(player, 0);

        player.Rotate(basket, 90);
        // The fourth transform value is the rotation.
        player.TransformOf(basket, t => t[3] == 90);
      }
    }

    [Fact]
    public void GrassInABasketIsSplitAndDroppedAndSplitBetweenThePlayerAndTheBasket()
    {
      using (AdminLink link = PlayerRealm.Open(95009))
      using (GamePlayer player = PlayerRealm.Enter(link, "Ayla"))
      {
        ulong basket = BasketOfGrass(link, player);
        // Splitting 4 from basket slot 0 to slot 1 turns 10 into 6 and 4.
        player.ContainerAction(basket, ContainerSplit, 0, 1, 4);
        player.InventoryOf(basket, s => s[0].Quantity == 6 && s[1].Quantity == 4);
        player.ContainerAction(basket, ContainerDrop, 1, 0, 0);
        player.InventoryOf(basket, s => s[0].Quantity == 6 && s[1].Quantity == 0);

        player.TerrainInventoryAction(Acquire, GrassType, 10);
        int grass = player.InventoryOf(player.EntityId, s => s.Any(i => i.Name == "Grass")).FindIndex(i => i.Name == "Grass");
        // Puts 5 of the player's 10 into basket slot 1, leaving the player 5.
        player.ContainerAction(basket, SplitPutInto, (byte)grass, 1, 5);
        player.InventoryOf(basket, s => s[1].Quantity == 5);
        // Takes 4 from basket slot 0 (6 → 2) into the player's stack: 5 + 4 = 9.
        player.ContainerAction(basket, SplitTakeFrom, 0, (byte)grass, 4);
        player.InventoryOf(player.EntityId, s => s[grass].Quantity == 9);
        // Drops 2 of basket slot 1's 5, leaving 3.
        player.ContainerAction(basket, ContainerSplitDrop, 1, 0, 2);
        player.InventoryOf(basket, s => s[0].Quantity == 2 && s[1].Quantity == 3);

        // An action left by a player who has gone is skipped, and the action after it still runs.
        ulong gone;
        using (GamePlayer bran = PlayerRealm.Enter(link, "Bran"))
        {
          gone = bran.EntityId;
        }
        AdminLink.Until(() => link.Server.GetEntity(gone) == null ? link : null, "Bran gone");
        // Queues on the server an action whose actor no longer exists.
        link.Server.GetComponent<RealmExplorer.Server.Components.Inventory.Container>(link.Server.GetEntity(basket)).Actions.Add(new ContainerAction { ActionType = ContainerActionType.PutInto, ActorId = gone });
        player.ContainerAction(basket, ContainerSplit, 0, 2, 1);
        // Passes only if the queue went past the stale action and ran this split: slot 0 goes from
        // 2 to 1 and slot 2 gets 1.
        player.InventoryOf(basket, s => s[0].Quantity == 1 && s[2].Quantity == 1);
      }
    }

    [Fact]
    public void APlacedVoxelReachesTheOtherPlayerHoldingTheBlockAndIsPaidFromTheTerrainInventory()
    {
      using (AdminLink link = PlayerRealm.Open(95007))
      using (GamePlayer ayla = PlayerRealm.Enter(link, "Ayla"))
      using (GamePlayer bran = PlayerRealm.Enter(link, "Bran"))
      {
        // Takes the uid (the fifth int) of the block at 0,0,0 as Ayla received it; Bran waits for
        // the same block.
        int uid = ayla.Terrain(t => t[0] == 2 && t[1] == 0 && t[2] == 0 && t[3] == 0)[4];
        bran.Terrain(t => t[0] == 2 && t[4] == uid);
        ayla.TerrainInventoryAction(Acquire, GrassType, 10);
        TerrainStock(ayla, 10);

        ayla.ModifyVoxel((ushort)uid, 1, 2, 3, GrassType, 1.25f, (byte)VoxelModificationType.SET_TYPE_SET_VOLUME);
        ayla.TerrainInventoryAction(Consume, GrassType, 1.25f);
        // A message whose first int is 4 reports the change to Bran, with the volume 1.25 sent as
        // 1250 (×1000).
        Assert.Equal(new[] { 4, uid, 1, 2, 3, GrassType, 1250 }, bran.Terrain(t => t[0] == 4));
        // 10 acquired − 1.25 consumed = 8.75.
        TerrainStock(ayla, 8.75f);
      }
    }

    /// <summary>
    /// Gathers 20 grass, crafts a Basket from 10 of them, drops and opens it, and puts the other
    /// 10 into its first slot; returns the basket.
    /// </summary>
    private static ulong BasketOfGrass(AdminLink link, GamePlayer player)
    {
      player.TerrainInventoryAction(Acquire, GrassType, 20);
      player.InventoryOf(player.EntityId, s => s.Any(i => i.Name == "Grass"));
      player.Craft(link.Server.GetTemplateId("Basket"), 1, 0);
      List<ItemSlot> slots = player.InventoryOf(player.EntityId, s => s.Any(i => i.Name == "Basket"));
      player.InventoryAction(Drop, (byte)slots.FindIndex(i => i.Name == "Basket"), 0);
      ulong basket = player.ItemEntity("Basket");

      player.Interact(basket);
      player.Component(MessageHeaders.ComponentContainer, basket, m => m.ReadBoolean(), open => open);
      // An opened basket lists 8 slots.
      Assert.Equal(8, player.InventoryOf(basket, s => true).Count);

      // The grass slot index comes from the list read after crafting, while the basket was still
      // held.
      player.ContainerAction(basket, PutInto, (byte)slots.FindIndex(i => i.Name == "Grass"), 0, 0);
      Assert.Equal(10, player.InventoryOf(basket, s => s[0].Name == "Grass")[0].Quantity);
      return basket;
    }

    /// <summary>Waits for the player's TerrainInventory (volumes of types 0 to 31) to show that much grass.</summary>
    private static void TerrainStock(GamePlayer player, float grass)
    {
      // The first float is skipped, so the second, grass, is compared.
      player.Component(MessageHeaders.ComponentTerrainInventory, player.EntityId, m => { m.ReadFloat(); return m.ReadFloat(); }, v => v == grass);
    }

    /// <summary>
    /// The voxel volumes of the block holding the ground level (world y 1000) in a new realm with
    /// that seed, once a player standing there has received it.
    /// </summary>
    private static float[] Surface(int realmId, string seed)
    {
      using (AdminLink link = PlayerRealm.Open(realmId, s => s.FriendlySeed = seed))
      using (GamePlayer player = PlayerRealm.Enter(link, "Ayla"))
      {
        player.MoveTo(0, 1000, 0, 0);
        // Waits for block 0,15,0: y 1000 lies in block 15 because 1000 / 64 = 15.6.
        player.Terrain(t => t[0] == 2 && t[1] == 0 && t[2] == 15 && t[3] == 0);
        VectorI3 block = new VectorI3(0, 15, 0);
        // Each index i is turned into voxel x = i % 64, y = i / 64 % 64, z = i / 4096, so i = 4161
        // gives (1, 1, 1).
        return Enumerable.Range(0, 64 * 64 * 64).Select(i => link.Server.GetVoxelVolume(block, new VectorI3(i % 64, i / 64 % 64, i / 4096))).ToArray();
      }
    }

    private static void PositionOf(AdminLink link, GamePlayer player, float x)
    {
      Transform transform = link.Server.GetComponent<Transform>(link.Server.GetEntity(player.EntityId));
      // Waits for the server's own Transform instead of a client's copy.
      AdminLink.Until(() => transform.Position.x == x ? transform : null, "position " + x);
    }
  }
}
