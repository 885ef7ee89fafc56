// Tests of the home-base menus, through the HomeBase scene that example/ builds, driven by the
// stand-in's clicks and hovers.
using System.Linq;
using BeastBreaker;
using BeastBreaker.Data;
using BeastBreaker.UI;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this constructor gives every test a fresh
    /// HomeBase scene. The static scene and GlobalGameData are shared between tests, which is why
    /// parallel runs are turned off for the assembly.
    /// </summary>
    public class HomeBaseMenuTests
    {
        public HomeBaseMenuTests()
        {
            // With avatarData cleared first, loading HomeBase starts a new game, and the first
            // test checks what that game fills in. Host.Step then runs Start on the new scene's
            // behaviours before any click.
            GlobalGameData.I.avatarData = null;
            Scenes.Register();
            SceneManager.LoadScene("HomeBase");
            Host.Step();
        }

        private static AvatarData Avatar => GlobalGameData.I.avatarData;

        /// <summary>
        /// Matches names exactly, so instantiated copies must be looked up with their "(Clone)"
        /// suffix. The index arguments of Shown and Click count in the order this array comes back.
        /// </summary>
        private static GameObject[] All(string name) =>
            Object.FindObjectsOfType<Transform>().Select(x => x.gameObject).Where(x => x.name == name).ToArray();

        /// <summary>
        /// Program.Print renders the object as text, and the assertions below search that text for
        /// values wrapped in double quotes.
        /// </summary>
        private static string Shown(string name, int index = 0) => Program.Print(All(name)[index]);

        /// <summary>
        /// Asserts that the click reached its control. Tests that expect a refused click call
        /// Host.Click directly and check for false.
        /// </summary>
        private static void Click(string name, int index = 0) => Assert.True(Host.Click(All(name)[index]));

        /// <summary>
        /// A room counts as shown when any object with its name is found, so this returns only the
        /// rooms present at the time.
        /// </summary>
        private static string[] Rooms() => new[] { "Hearth", "DiningRoom", "Kitchen", "Workshop" }.Where(x => All(x).Any()).ToArray();

        /// <summary>
        /// Reads the first text of each slot, e.g. "Wren,Empty slot" when there are two slots and
        /// only the first is filled.
        /// </summary>
        private static string Slots() => string.Join(",", All("CompanionSlot(Clone)").Select(x => x.GetComponentsInChildren<TMPro.TMP_Text>()[0].text));

        [Fact]
        public void NewGameFillsTheAvatarAndGeneratesExpeditions()
        {
            // The tuple is the slot count, the selected count, the unlocked count and the sword
            // inventory size of a new game.
            Assert.Equal((2, 1, 3, 3), (Avatar.companionSlots, Avatar.selectedCompanions.Count, Avatar.unlockedCompanions.Count,
                Avatar.equipment.GetInventory(WeaponType.Sword).Count()));
            Assert.Equal(new[] { WeaponType.Sword }, Avatar.equipment.unlockedWeapons);
            // The level table gives 5 at renown 0, under the Forest's maximum of 6; the reward table 10 a level.
            var normal = new int[10];
            var challenging = new int[10];
            var past = new int[10];
            // Each array counts how often each beast level comes up in one expedition position.
            // Sixty new games make it very unlikely that a level with a fair chance never appears.
            for (int run = 0; run < 60; run++)
            {
                var expeditions = Avatar.availableExpeditions;
                var caves = Avatar.pastBiomes.Single();
                // The Marsh's only beast needs more renown than a new game has, so it gets none.
                Assert.Equal(new[] { "Forest", "Forest", "Caves" }, expeditions.Select(x => x.biome.name));
                Assert.Equal(3, expeditions.Select(x => x.pinIndex).Distinct().Count());
                Assert.All(expeditions, x => Assert.Equal(10 * x.beast.level, x.renownReward));
                // The positions are fixed: first the normal Forest expedition, then the
                // challenging Forest one, then the expedition in the past biome.
                normal[expeditions[0].beast.level]++;
                challenging[expeditions[1].beast.level]++;
                // Past levels are counted relative to the Caves' maxBeastLevel minus one. With a
                // maximum of 8, for example, levels 7, 8 and 9 land at 0, 1 and 2.
                past[expeditions[2].beast.level - caves.maxBeastLevel + 1]++;
                // Repeats the constructor's new-game start, so each run draws a fresh set of
                // expeditions.
                GlobalGameData.I.avatarData = null;
                SceneManager.LoadScene("HomeBase");
                Host.Step();
            }

            // Each level is the base ±1: all three values come up, and no other.
            Assert.Equal(new[] { 4, 5, 6 }, Enumerable.Range(0, 10).Where(x => normal[x] > 0));
            Assert.Equal(new[] { 6, 7, 8 }, Enumerable.Range(0, 10).Where(x => challenging[x] > 0));
            Assert.Equal(new[] { 0, 1, 2 }, Enumerable.Range(0, 10).Where(x => past[x] > 0));
        }

        [Fact]
        public void RoomTabsSwitchTheRoomShown()
        {
            // A new HomeBase opens on the Hearth, and each tab then leaves only its own room
            // found.
            Assert.Equal(new[] { "Hearth" }, Rooms());
            Click("KitchenTab");
            Assert.Equal(new[] { "Kitchen" }, Rooms());
            Click("WorkshopTab");
            Assert.Equal(new[] { "Workshop" }, Rooms());
        }

        [Fact]
        public void MailOpensTheExpeditionMenuWithAPanelAndAPinPerExpedition()
        {
            Click("Mail");
            var expeditions = Avatar.availableExpeditions;
            // There is one panel per expedition, in availableExpeditions order, and the loop
            // matches them by index.
            Assert.Equal(expeditions.Count, All("ExpeditionPanel(Clone)").Length);
            for (int i = 0; i < expeditions.Count; i++)
            {
                var panel = Shown("ExpeditionPanel(Clone)", i);
                Assert.Contains($"\"{expeditions[i].biome.name} / {expeditions[i].locationName}\"", panel);
                Assert.Contains($"\"{expeditions[i].beast.displayName}\"", panel);
                Assert.Contains($"\"Renown Reward: {expeditions[i].renownReward}\"", panel);
            }

            foreach (var biome in Avatar.currentBiomes.Concat(Avatar.pastBiomes))
            {
                // Each biome needs exactly one object of its name, and its pin Images are indexed
                // like pinIndex. A pin is enabled only where an expedition sits at that biome and
                // index, and unused pins must stay white.
                var pins = All(biome.name).Single().GetComponentsInChildren<Image>();
                for (int i = 0; i < pins.Length; i++)
                {
                    var expedition = expeditions.FirstOrDefault(x => x.biome == biome && x.pinIndex == i);
                    Assert.Equal(expedition != null, pins[i].enabled);
                    Assert.Equal(expedition?.pinColor ?? Color.white, pins[i].color);
                }
            }

            Click("Back");
            // Back destroys the expedition menu rather than hiding it, since neither object is
            // found afterwards.
            Assert.Empty(All("ExpeditionMenu"));
            Assert.Single(All("HomeBaseMenu"));
        }

        [Fact]
        public void APanelIsRenownLockedClueLockedOrReady()
        {
            var expedition = Avatar.availableExpeditions[0];
            // The quest needs renown 1 and 2 clues, and the avatar starts with renown 0 and has 1
            // clue here. The missing-clue text is picked by clues found, so 1 clue gives "One
            // track".
            expedition.quest = new QuestData { name = "The Lost Herd", renownRequired = 1, cluesRequired = 2, descriptionWhileMissingClues = new[] { "No tracks", "One track" } };
            expedition.cluesFound = 1;
            Click("Mail");
            Assert.Contains("\"Unlocked at Renown Level 1\"", Shown("ExpeditionPanel(Clone)"));
            // Each change is made while the menu is closed, so the panel is built again from the
            // changed data when Mail reopens it.
            Click("Back");
            // Renown now meets the requirement, but the clues are still short, so the clue text
            // and count show.
            Avatar.renownLevel = 1;
            Click("Mail");
            Assert.Contains("\"One track\"", Shown("ExpeditionPanel(Clone)"));
            Assert.Contains("\"1 / 2 Clues Found\"", Shown("ExpeditionPanel(Clone)"));
            Click("Back");
            // With both clues found, the panel shows the quest's name.
            expedition.cluesFound = 2;
            Click("Mail");
            Assert.Contains("\"The Lost Herd\"", Shown("ExpeditionPanel(Clone)"));
        }

        [Fact]
        public void PrepareOpensCompanionSelection()
        {
            Click("Mail");
            Click("Prepare");
            Assert.Empty(All("ExpeditionMenu"));
            Assert.Single(All("CompanionSelectMenu"));

            // A reused pooled panel fires the list's choose event once a click.
            Click("Cancel");
            Click("Back");
            Click("Mail");
            int chosen = 0;
            // The handler is added only after the reopen, so a count of exactly 1 means the reused
            // panel carries no second listener from its first use.
            Object.FindObjectsOfType<ExpeditionListView>().Single().onChooseExpedition += x => chosen++;
            Click("Prepare");
            Assert.Equal(1, chosen);
        }

        [Fact]
        public void CompanionSelectionFillsSlotsAndSavesOnConfirm()
        {
            Click("Mail");
            Click("Prepare");
            // The menu opens on the saved selection: Wren in the first of the two slots.
            Assert.Equal("Wren,Empty slot", Slots());
            Assert.Contains("\"LOCKED\"", Shown("Companion(Clone)", 3));
            // Host.Click returns false here because the locked companion's control is inactive,
            // missing or not interactable.
            Assert.False(Host.Click(All("Companion(Clone)")[3]));
            Click("Companion(Clone)", 1);
            Click("Companion(Clone)", 2);
            // Index 2 is Ivo, as the Confirm below shows. His click while both slots were full
            // left the slots as they were.
            Assert.Equal("Wren,Bram", Slots());
            // Deselecting Wren empties her slot in place, and Bram does not move up.
            Click("Companion(Clone)", 0);
            Assert.Equal("Empty slot,Bram", Slots());
            Click("Cancel");
            Click("Prepare");
            // Cancel drops the unsaved picks, so the menu reopens on the saved selection.
            Assert.Equal("Wren,Empty slot", Slots());
            Click("Companion(Clone)", 2);
            Click("Confirm");
            Assert.Equal(new[] { "Wren", "Ivo" }, Avatar.selectedCompanions.Select(x => x.displayName));
            Assert.Single(All("WeaponSelectMenu"));
        }

        [Fact]
        public void WeaponSelectionEquipsSwordsIntoTheirSlots()
        {
            Click("Mail");
            Click("Prepare");
            Click("Confirm");
            // Only the sword is unlocked, so the bow tab refuses the click until the bow is added
            // below.
            Assert.False(Host.Click(All("BowTab")[0]));
            Assert.Contains("\"Pierce\"", Shown("Equipment(Clone)", 2));
            // Select stays disabled while no sword is equipped.
            Assert.False(All("Select")[0].GetComponent<Button>().interactable);
            Click("Equipment(Clone)", 1);
            Assert.Contains("\"Guard Sword (Equipped)\"", Shown("Equipment(Clone)", 1));
            // Equipping the Guard Sword puts its Parry ability into the hilt slot.
            Assert.Contains("\"Guard Sword\"", Shown("HiltSlot"));
            Assert.Contains("\"Parry\"", Shown("HiltSlot"));
            Assert.True(All("Select")[0].GetComponent<Button>().interactable);
            // The first equipped sword with an ability for the slot wins.
            Click("Equipment(Clone)", 2);
            // The Twin Sword takes the empty blade slot, and the hilt stays with the Guard Sword
            // because it was equipped first.
            Assert.Contains("\"Twin Sword\"", Shown("BladeSlot"));
            Assert.Contains("\"Guard Sword\"", Shown("HiltSlot"));
            Click("Equipment(Clone)", 1);
            Assert.Contains("\"Guard Sword\"", Shown("Equipment(Clone)", 1));
            // Unequipping the Guard Sword hands the hilt slot to the Twin Sword, which has an
            // ability for it too.
            Assert.Contains("\"Twin Sword\"", Shown("HiltSlot"));
            Click("Equipment(Clone)", 2);
            // An empty slot shows "-", and with both swords off, Select is disabled again.
            Assert.Contains("\"-\"", Shown("BladeSlot"));
            Assert.False(All("Select")[0].GetComponent<Button>().interactable);
            Click("Equipment(Clone)", 0);
            Click("Cancel");
            // Cancel discards the equipping of the Iron Sword, so nothing is saved to the avatar.
            Assert.Empty(Avatar.equipment.equipped);

            Avatar.equipment.unlockedWeapons.Add(WeaponType.Bow);
            Click("Confirm");
            Click("BowTab");
            Assert.Empty(All("SwordEquipped"));
            Assert.Single(All("BowEquipped"));
            // The bow tab shows the bow's equipped area in place of the sword's, with no equipment
            // entries listed.
            Assert.Empty(All("Equipment(Clone)"));
            // Reopening the menu on the first tab hides the tab left on at the last visit.
            Click("Cancel");
            // Cancel then Confirm reopens the weapon menu on its first tab, the sword tab.
            Click("Confirm");
            Assert.Single(All("SwordEquipped"));
            Assert.Empty(All("BowEquipped"));
        }

        [Fact]
        public void HoveringShowsAbilityTooltips()
        {
            Click("Mail");
            Click("Prepare");
            Click("Confirm");
            var twin = All("Equipment(Clone)")[2];
            Host.Enter(twin);
            // The Twin Sword has one ability each for blade and hilt, so hovering its entry shows
            // two tooltips.
            Assert.Equal(2, All("Tooltip(Clone)").Length);
            Assert.Contains("\"Strikes back after a parry.\"", Shown("Tooltips"));
            Host.Exit(twin);
            Assert.Empty(All("Tooltip(Clone)"));
            // Hovering a single ability shows only that ability's description, and leaving it
            // removes every tooltip.
            var ability = twin.GetComponentsInChildren<BeastBreaker.UI.WeaponSelection.EquipmentAbilityView>()[0].gameObject;
            Host.Enter(ability);
            Assert.Contains("\"A thrust through armour.\"", Program.Print(ability));
            Host.Exit(ability);
            Assert.Empty(All("Tooltip(Clone)"));
        }

        [Fact]
        public void SelectDepartsWithTheChosenExpedition()
        {
            Click("Mail");
            var chosen = Avatar.availableExpeditions[1];
            // Picks the second expedition by its Prepare button so the departure can be matched
            // against it.
            Click("Prepare", 1);
            Click("Confirm");
            Click("Equipment(Clone)", 0);
            Click("Select");
            Assert.Equal("Expedition", SceneManager.GetActiveScene().name);
            // The receiver in the Expedition scene holds the very expedition object that was
            // chosen, not an equal copy.
            Assert.Same(chosen, Object.FindObjectsOfType<ExpeditionReceiver>().Single().expedition);
            // Select saves the equipped Iron Sword to the avatar, unlike Cancel above.
            Assert.Equal(new[] { "Iron Sword" }, Avatar.equipment.GetEquipped(WeaponType.Sword).Select(x => x.displayName));
        }

        [Fact]
        public void ReturningOpensTheDiningRoomOfTheSameGame()
        {
            var avatar = Avatar;
            // Returning to HomeBase with empty SceneData keeps avatarData, so the same game goes
            // on.
            SceneTransitioner.I.TransitionToScene(SceneTransitioner.SceneID.HomeBase, new SceneData());
            Host.Step();
            // On return the DiningRoom opens instead of the Hearth, and the three expeditions are
            // kept.
            Assert.Equal(new[] { "DiningRoom" }, Rooms());
            Assert.Same(avatar, Avatar);
            Assert.Equal(3, Avatar.availableExpeditions.Count);
        }
    }
}
