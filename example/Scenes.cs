// The host's part: builds the HomeBase scene in code, as Unity would load it from the scene
// file, with the scene's [SerializeField] values set by reflection as Unity's loader does.
// Texts, images and buttons are blank placeholders: there is no art here.
using System.Linq;
using System.Reflection;
using BeastBreaker.Data;
using BeastBreaker.Data.Equipment;
using BeastBreaker.UI;
using BeastBreaker.UI.WeaponSelection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Vo;

namespace Example
{
    /// <summary>
    /// Builds the HomeBase hierarchy in code on each load: plain objects come from Node, views from
    /// Add, which fills their serialized fields by name, and templates under the inactive Prefabs
    /// node feed the pools.
    /// </summary>
    public static class Scenes
    {
        // Assets keep their identity across scene loads, as Unity's do, so they are made once.
        private static readonly CompanionData[] companions =
        {
            Companion("Wren", "Mends wounds between fights."),
            Companion("Bram", "Carries an extra potion."),
            Companion("Ivo", "Spots clues from afar."),
            Companion("Sable", "Calls down lightning."),
        };

        /// <summary>
        /// Each sword has a different ability layout (blade only, hilt only, both), so
        /// GetAllAbilities yields one, one and two abilities.
        /// </summary>
        private static readonly Equipment[] swords =
        {
            Sword("Iron Sword", Ability("Cleave", "A wide sweep of the blade."), null),
            Sword("Guard Sword", null, Ability("Parry", "Turns a blow aside.")),
            Sword("Twin Sword", Ability("Pierce", "A thrust through armour."), Ability("Riposte", "Strikes back after a parry.")),
        };

        /// <summary>
        /// Each biome has one beast and four named locations; the Marsh beast needs renown level 3,
        /// while the Forest one needs none.
        /// </summary>
        private static readonly BiomeData[] currentBiomes =
        {
            Biome("Forest", 6, Beast("Stag", 0), "Old Mill", "Fern Hollow", "Stone Bridge", "Woodcutter's Camp"),
            Biome("Marsh", 7, Beast("Wyrm", 3), "Sunken Road", "Reed Maze", "Heron Isle", "Drowned Chapel"),
        };

        private static readonly BiomeData[] pastBiomes =
        {
            Biome("Caves", 9, Beast("Bat", 0), "Echo Hall", "Dripping Stair", "Crystal Vein", "Deep Pool"),
        };

        public static void Register()
        {
            Host.RegisterScene("HomeBase", BuildHomeBase);
            // The expedition scene is beyond this code: it holds one receiver that prints what it is handed.
            Host.RegisterScene("Expedition", () => new GameObject("Expedition").AddComponent<ExpeditionReceiver>());
        }

        private static void BuildHomeBase()
        {
            // The root starts inactive and is switched on only at the very end, so no behaviour
            // gets Awake or OnEnable until every field below is set; those messages go out only
            // when an object becomes active in the hierarchy.
            var root = Node("HomeBase", null, false);
            var canvas = Node("Canvas", root);
            // Templates sit under Prefabs, which stays inactive, so they never wake themselves;
            // only their clones, placed under the pools, can run.
            var prefabs = Node("Prefabs", root, false);

            var home = Node("HomeBaseMenu", canvas);
            var tabs = Node("Tabs", home);
            // The four location menus start inactive, and the tabs view gets its own four buttons
            // under Tabs.
            var homeBaseMenu = Add<HomeBaseLocationsView>(home,
                "locationButtons", Add<HomeBaseLocationTabsView>(tabs, "hearthButton", Button(tabs, "HearthTab"),
                    "diningRoomButton", Button(tabs, "DiningRoomTab"), "kitchenButton", Button(tabs, "KitchenTab"),
                    "workshopButton", Button(tabs, "WorkshopTab")),
                "hearthMenu", Node("Hearth", home, false), "diningRoomMenu", Node("DiningRoom", home, false),
                "kitchenMenu", Node("Kitchen", home, false), "workshopMenu", Node("Workshop", home, false),
                "readMailButton", Button(home, "Mail"));

            // Of the Canvas's four menus, only HomeBaseMenu starts active.
            var expeditions = Node("ExpeditionMenu", canvas, false);
            var map = Node("Map", expeditions);
            // One map view per biome, current biomes first and then past ones, each with one pin
            // per location, so Forest gets Pin0 to Pin3.
            var biomeViews = currentBiomes.Concat(pastBiomes).Select(biome =>
            {
                var view = Node(biome.name, map);
                for (int i = 0; i < biome.locationCount; i++)
                {
                    Pin(view, "Pin" + i);
                }

                return Add<ExpeditionMapBiomeView>(view, "biome", biome);
            }).ToArray();
            // All of the panel template's fields point into its own subtree, so each clone made by
            // Instantiate gets references to its own children rather than to the template's.
            var panel = Node("ExpeditionPanel", prefabs);
            var clues = Node("NotEnoughClues", panel);
            var renown = Node("NotEnoughRenown", panel);
            var ready = Node("Ready", panel);
            Add<ExpeditionPanelView>(panel, "notEnoughCluesArea", clues, "notEnoughCluesDescription", Text(clues, "Description"),
                "notEnoughCluesCounter", Text(clues, "Counter"), "notEnoughRenownArea", renown, "notEnoughRenownText", Text(renown, "Requirement"),
                "unlockedExpeditionArea", ready, "locationText", Text(ready, "Location"), "titleText", Text(ready, "Title"),
                "descriptionText", Text(ready, "Description"), "prepareButton", Button(ready, "Prepare"), "pinView", Pin(panel, "Pin"));
            var list = Node("List", expeditions);
            // The list view's pool sits on List/Panels and clones the panel template.
            var expeditionMenu = Add<ExpeditionMenuView>(expeditions,
                "expeditionList", Add<ExpeditionListView>(list, "expeditionPanelPool", Pool(Node("Panels", list), panel)),
                "expeditionMap", Add<ExpeditionMapView>(map, "biomeViews", biomeViews), "backButton", Button(expeditions, "Back"));

            var companionMenu = Node("CompanionSelectMenu", canvas, false);
            var slot = Node("CompanionSlot", prefabs);
            var info = Node("Info", slot);
            // emptySlotLabel takes the label's GameObject rather than its text component, and so
            // does selectedLabel on the row below.
            Add<SelectedCompanionView>(slot, "emptySlotLabel", Label(slot, "Empty", "Empty slot").gameObject, "infoParent", info,
                "nameLabel", Label(info, "Name"), "descriptionLabel", Label(info, "Ability"));
            var row = Node("Companion", prefabs);
            Add<AvailableCompanionView>(row, "nameLabel", Label(row, "Name"), "selectedLabel", Label(row, "Selected", "Selected").gameObject,
                "button", row.AddComponent<Button>());
            // All four companions are offered here, though GameData below unlocks only the first
            // three.
            var companionSelectMenu = Add<CompanionSelectMenuView>(companionMenu, "allCompanions", companions,
                "selectedCompanionsPool", Pool(Node("Slots", companionMenu), slot), "availableCompanionsPool", Pool(Node("Companions", companionMenu), row),
                "cancelButton", Button(companionMenu, "Cancel"), "selectButton", Button(companionMenu, "Confirm"));

            var weapons = Node("WeaponSelectMenu", canvas, false);
            var tooltip = Node("Tooltip", prefabs);
            var tooltipPrefab = Add<EquipmentAbilityTooltipView>(tooltip, "nameText", Label(tooltip, "Name"), "descriptionText", Label(tooltip, "Description"));
            // Each ability view gets a RectTransform and attaches tooltips to its own transform;
            // tooltipViewPrefab points at the template under Prefabs, outside any cloned subtree,
            // so every clone keeps that same template reference.
            EquipmentAbilityView AbilityView(GameObject parent, string name)
            {
                var node = Node(name, parent, true, typeof(RectTransform));
                return Add<EquipmentAbilityView>(node, "nameLabel", Label(node, "Name"), "tooltipAttachPoint", node.transform, "tooltipViewPrefab", tooltipPrefab);
            }

            var item = Node("Equipment", prefabs);
            Add<InventoryEquipmentView>(item, "nameLabel", Label(item, "Name"), "button", item.AddComponent<Button>(),
                "abilityViews", new[] { AbilityView(item, "Ability1"), AbilityView(item, "Ability2") });
            var group = Node("Tabs", weapons).AddComponent<ToggleGroup>();
            // Builds one weapon's tab, with a toggle in the shared group, plus an inactive
            // equipped panel holding one slot view per component type given; Bow, given none, gets
            // an empty slot array.
            WeaponSelectMenuController.WeaponUIData Weapon(WeaponType weaponType, params SwordComponentType[] slots)
            {
                var tab = Node(weaponType + "Tab", group.gameObject);
                var toggle = tab.AddComponent<Toggle>();
                toggle.group = group;
                var equipped = Node(weaponType + "Equipped", weapons, false);
                return new WeaponSelectMenuController.WeaponUIData
                {
                    tabView = Add<WeaponTabView>(tab, "normalLabel", Label(tab, "Label", weaponType.ToString()), "lockedLabel", Label(tab, "Locked", "Locked"),
                        "tabToggle", toggle, "weapon", weaponType),
                    equippedView = Add<EquippedView>(equipped, "slotViews", slots.Select(x =>
                    {
                        var node = Node(x + "Slot", equipped);
                        return Add<SwordEquippedSlotView>(node, "slot", x, "equipmentNameLabel", Label(node, "Sword"), "abilityView", AbilityView(node, "Ability"));
                    }).ToArray<EquippedSlotView>()),
                };
            }

            var inventory = Node("Inventory", weapons);
            // Weapon data is listed Sword then Bow, and only Sword has component slots, Blade then
            // Hilt.
            var weaponSelectMenu = Add<WeaponSelectMenuController>(weapons, "cancelButton", Button(weapons, "Cancel"), "selectButton", Button(weapons, "Select"),
                "equipmentListView", Add<InventoryListView>(inventory, "equipmentViewPool", Pool(Node("Items", inventory), item),
                    "tooltipViewPool", Pool(Node("Tooltips", inventory, true, typeof(RectTransform)), tooltip)),
                "weaponData", new[] { Weapon(WeaponType.Sword, SwordComponentType.Blade, SwordComponentType.Hilt), Weapon(WeaponType.Bow) });

            Add<HomeBaseMenuController>(canvas, "homeBaseMenu", homeBaseMenu, "expeditionMenu", expeditionMenu,
                "companionSelectMenu", companionSelectMenu, "weaponSelectMenuController", weaponSelectMenu);
            // Starting state: all three swords, only Sword unlocked, two slots, the first
            // companion selected and the first three unlocked; the tables give 5 + x and 10x, so
            // GetValue(3) gives 8 and 30.
            Add<GameDataInitializer>(Node("GameData", root), "availableEquipment", swords, "unlockedWeapons", new[] { WeaponType.Sword },
                "unlockedSlots", 2, "selectedCompanions", companions.Take(1).ToArray(), "unlockedCompanions", companions.Take(3).ToArray(),
                "beastLevelTable", new LinearTable { baseValue = 5, step = 1 }, "renownRewardTable", new LinearTable { baseValue = 0, step = 10 },
                "currentBiomes", currentBiomes, "pastBiomes", pastBiomes);
            // Activating the root wakes every behaviour on an active path, each object before its
            // children, with all fields already set.
            root.SetActive(true);
        }

        /// <summary>
        /// The object is made as an active root, then parented, then given its activity; only
        /// components passed here exist before it is parented, and callers pass at most a
        /// RectTransform.
        /// </summary>
        private static GameObject Node(string name, GameObject parent, bool active = true, params System.Type[] components)
        {
            var node = new GameObject(name, components);
            node.transform.SetParent(parent?.transform, false);
            node.SetActive(active);
            return node;
        }

        /// <summary>Adds a component and sets its fields, given as name and value pairs.</summary>
        private static T Add<T>(GameObject node, params object[] fields) where T : Component
        {
            var component = node.AddComponent<T>();
            // Pairs are read two at a time, the name at i and the value at i + 1; an odd count
            // throws on the last index.
            for (int i = 0; i < fields.Length; i += 2)
            {
                var type = typeof(T);
                FieldInfo field;
                // GetField does not return private fields declared in a base class, so the lookup
                // climbs base types until one declares the name; a name that no type declares
                // climbs to null and throws NullReferenceException.
                while ((field = type.GetField((string)fields[i], BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)) == null)
                {
                    type = type.BaseType;
                }

                // Fields are set after AddComponent; under the inactive root this happens before
                // the component wakes, so Awake sees them.
                field.SetValue(component, fields[i + 1]);
            }

            return component;
        }

        private static Button Button(GameObject parent, string name) => Node(name, parent).AddComponent<Button>();

        private static Text Text(GameObject parent, string name) => Node(name, parent).AddComponent<Text>();

        private static TMP_Text Label(GameObject parent, string name, string text = "")
        {
            var label = Node(name, parent).AddComponent<TMP_Text>();
            label.text = text;
            return label;
        }

        private static MapPinView Pin(GameObject parent, string name)
        {
            var pin = Node(name, parent);
            // The Image is added on the same object, before the MapPinView.
            pin.AddComponent<Image>();
            return pin.AddComponent<MapPinView>();
        }

        private static PrefabPool Pool(GameObject node, GameObject prefab) => Add<PrefabPool>(node, "prefab", prefab);

        /// <summary>
        /// Each asset's name and displayName are set to the same string.
        /// </summary>
        private static CompanionData Companion(string name, string ability) =>
            new CompanionData { name = name, displayName = name, abilityDescription = ability };

        private static AbilityData Ability(string name, string description) =>
            new AbilityData { name = name, displayName = name, generalDescription = description };

        private static SwordEquipment Sword(string name, AbilityData blade, AbilityData hilt) =>
            new SwordEquipment { name = name, displayName = name, bladeAbility = blade, hiltAbility = hilt };

        /// <summary>
        /// Every weight is 1, so the beast and each of its four identities weigh the same.
        /// </summary>
        private static BiomeBeastData Beast(string kind, int minRenownLevel) => new BiomeBeastData
        {
            minRenownLevel = minRenownLevel, weight = 1,
            shardIdentity = new BeastIdentity { displayName = "Shard " + kind }, shardWeight = 1,
            growthIdentity = new BeastIdentity { displayName = "Moss " + kind }, growthWeight = 1,
            forgeIdentity = new BeastIdentity { displayName = "Ember " + kind }, forgeWeight = 1,
            arcaneIdentity = new BeastIdentity { displayName = "Rune " + kind }, arcaneWeight = 1,
        };

        /// <summary>
        /// locationCount is taken from the names given, so the two always agree.
        /// </summary>
        private static BiomeData Biome(string name, int maxBeastLevel, BiomeBeastData beast, params string[] locations) => new BiomeData
        {
            name = name, maxBeastLevel = maxBeastLevel, beasts = new[] { beast }, locationCount = locations.Length, locationNames = locations,
        };
    }
}
