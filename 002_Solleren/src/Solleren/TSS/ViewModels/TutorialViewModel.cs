/*
 * Holds a static table that maps each QuestID to an ordered list of tutorial steps, plus lookups
 * that find one step by quest and TutorialName. Each step records the guide visual to use (Arrow,
 * Goddess or Finger), a render layer, an optional size and an optional message.
 * GetCurrentQuestTutorial takes the user's key quest, and GetTutorial finds the matching step or
 * yields null. TutorialView.Show then reads that step's Type, Size, Layer and Text to draw the
 * guide. Message texts come from TermDefinition.Instance and are read once, when the static table
 * is first built, so the table keeps the strings it read at that moment.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.ViewModels;

namespace Solleren.TSS.ViewModels {
    /// <summary>
    /// All members are static, so every caller shares the one table and its lookups.
    /// </summary>
    public class TutorialViewModel {
        /// <summary>
        /// Keys are quest identifiers, and each value lists that quest's steps in declaration
        /// order, though lookup is by TutorialName rather than by index. As written, names are
        /// unique within each list; that matters because GetTutorial returns only the first match.
        /// A quest with no entry here has no steps at all. A Size overrides the view's per-type
        /// default: the TroopDispatch LocationIndicator arrow draws at 36x36 instead of 44x44, and
        /// the 320x46 Goddess entries replace the 348x46 default.
        /// </summary>
        private static readonly Dictionary<QuestID, List<Tutorial>> Tutorials = new Dictionary<QuestID, List<Tutorial>>
        {
            {
                QuestID.TroopDispatch,
                new List<Tutorial>()
                {
                   new Tutorial(QuestID.TroopDispatch, TutorialName.LocationIndicator, TutorialType.Arrow, TutorialLayerName.Default, true, new Vector2(36.0f, 36.0f), null),
                   new Tutorial(QuestID.TroopDispatch, TutorialName.SelectionIndicator, TutorialType.Arrow, TutorialLayerName.GUI, true, null, null),
                   new Tutorial(QuestID.TroopDispatch, TutorialName.LocationMessage, TutorialType.Goddess, TutorialLayerName.GUI, true, null, TermDefinition.Instance.TroopDispatchLocationMessage),
                   new Tutorial(QuestID.TroopDispatch, TutorialName.PanelMessage, TutorialType.Goddess, TutorialLayerName.GUI, true, null, TermDefinition.Instance.TroopDispatchHigherRankMessage),
                   new Tutorial(QuestID.TroopDispatch, TutorialName.WarningMessage, TutorialType.Goddess, TutorialLayerName.GUI, true, null, TermDefinition.Instance.TroopDispatchNonAdjacentMessage),
                   new Tutorial(QuestID.TroopDispatch, TutorialName.DecisionIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
                   new Tutorial(QuestID.TroopDispatch, TutorialName.ConfirmButtonIndicator, TutorialType.Arrow, TutorialLayerName.GUI)
                }
            },
            {
                QuestID.TroopProduction,
                new List<Tutorial>
                {                  
                    new Tutorial(QuestID.TroopProduction, TutorialName.LocationIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
                    new Tutorial(QuestID.TroopProduction, TutorialName.SelectionIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
                    new Tutorial(QuestID.TroopProduction, TutorialName.DecisionIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
                    new Tutorial(QuestID.TroopProduction, TutorialName.ConfirmButtonIndicator, TutorialType.Arrow, TutorialLayerName.GUI)
                }
            },
            {
                QuestID.SetupUnit,
                new List<Tutorial>
                {
                   new Tutorial(QuestID.SetupUnit, TutorialName.LocationIndicator, TutorialType.Finger, TutorialLayerName.GUI),
                   new Tutorial(QuestID.SetupUnit, TutorialName.SetupUnitSelectBalloon, TutorialType.Goddess, TutorialLayerName.GUI, true,
                       new Vector2(320.0f, 46.0f), TermDefinition.Instance.SetupUnitMessage)
                }
            },
            {
                QuestID.FieldEstablishing,
                new List<Tutorial>
                {
                   new Tutorial(QuestID.FieldEstablishing, TutorialName.LocationIndicator, TutorialType.Arrow, TutorialLayerName.Default),
                   new Tutorial(QuestID.FieldEstablishing, TutorialName.PanelMessage, TutorialType.Goddess, TutorialLayerName.GUI, true,
                       new Vector2(320.0f, 46.0f), TermDefinition.Instance.FieldEstablishingSelectPanelMessage),
                   new Tutorial(QuestID.FieldEstablishing, TutorialName.SelectionIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
                   new Tutorial(QuestID.FieldEstablishing, TutorialName.DecisionIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
                   new Tutorial(QuestID.FieldEstablishing, TutorialName.ConfirmButtonIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
                   new Tutorial(QuestID.FieldEstablishing, TutorialName.WaitingQueueMessage, TutorialType.Goddess, TutorialLayerName.GUI, false,
                       new Vector2(320.0f, 46.0f), TermDefinition.Instance.FieldEstablishingWaitingQueueMessage)
                }
            },
            {
                QuestID.FieldLevelUpTo2,
                new List<Tutorial>
                {
                    new Tutorial(QuestID.FieldLevelUpTo2, TutorialName.LocationIndicator, TutorialType.Arrow, TutorialLayerName.Default),
                    new Tutorial(QuestID.FieldLevelUpTo2, TutorialName.PanelMessage, TutorialType.Goddess, TutorialLayerName.GUI, true,
                        new Vector2(320.0f, 46.0f), TermDefinition.Instance.FieldLevelUpSelectPanelMessage),
                    new Tutorial(QuestID.FieldLevelUpTo2, TutorialName.SelectionOutlinePanelIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
                    new Tutorial(QuestID.FieldLevelUpTo2, TutorialName.DecisionIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
                    new Tutorial(QuestID.FieldLevelUpTo2, TutorialName.ConfirmButtonIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
                    new Tutorial(QuestID.FieldLevelUpTo2, TutorialName.WaitingQueueMessage, TutorialType.Goddess, TutorialLayerName.GUI, false,
                        new Vector2(320.0f, 46.0f), TermDefinition.Instance.FieldLevelUpWaitingQueueMessage)
                }
            },
            {
                QuestID.FieldLevelUpTo3,
                new List<Tutorial>
                {
                    new Tutorial(QuestID.FieldLevelUpTo3, TutorialName.LocationIndicator, TutorialType.Arrow, TutorialLayerName.Default),
                    new Tutorial(QuestID.FieldLevelUpTo3, TutorialName.PanelMessage, TutorialType.Goddess, TutorialLayerName.GUI, true,
                        new Vector2(320.0f, 46.0f), TermDefinition.Instance.FieldLevelUpTo3SelectPanelMessage),
                    new Tutorial(QuestID.FieldLevelUpTo3, TutorialName.SelectionOutlinePanelIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
                    new Tutorial(QuestID.FieldLevelUpTo3, TutorialName.DecisionIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
                    new Tutorial(QuestID.FieldLevelUpTo3, TutorialName.ConfirmButtonIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
                    new Tutorial(QuestID.FieldLevelUpTo3, TutorialName.WaitingQueueMessage, TutorialType.Goddess, TutorialLayerName.GUI, false,
                        new Vector2(320.0f, 46.0f), TermDefinition.Instance.FieldLevelUpTo3WaitingQueueMessage)
                }
            },
            {
                QuestID.StorehouseEstablishing,
                new List<Tutorial>
                {
                    new Tutorial(QuestID.StorehouseEstablishing, TutorialName.LocationIndicator, TutorialType.Arrow, TutorialLayerName.Default),
                    new Tutorial(QuestID.StorehouseEstablishing, TutorialName.PanelMessage, TutorialType.Goddess, TutorialLayerName.GUI, true,
                        new Vector2(320.0f, 46.0f), TermDefinition.Instance.StorehouseEstablishingSelectPanelMessage),
                    new Tutorial(QuestID.StorehouseEstablishing, TutorialName.SelectionIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
                    new Tutorial(QuestID.StorehouseEstablishing, TutorialName.DecisionIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
                    new Tutorial(QuestID.StorehouseEstablishing, TutorialName.ConfirmButtonIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
                    new Tutorial(QuestID.StorehouseEstablishing, TutorialName.WaitingQueueMessage, TutorialType.Goddess, TutorialLayerName.GUI, false,
                        new Vector2(320.0f, 46.0f), TermDefinition.Instance.StorehouseEstablishingWaitingQueueMessage)
                }
            },
            {
                QuestID.StorehouseLevelUpTo2,
                new List<Tutorial>
                {
                    new Tutorial(QuestID.StorehouseLevelUpTo2, TutorialName.LocationIndicator, TutorialType.Arrow, TutorialLayerName.Default),
                    new Tutorial(QuestID.StorehouseLevelUpTo2, TutorialName.PanelMessage, TutorialType.Goddess, TutorialLayerName.GUI, true,
                        new Vector2(320.0f, 46.0f), TermDefinition.Instance.StorehouseLevelUpTo2SelectPanelMessage),
                    new Tutorial(QuestID.StorehouseLevelUpTo2, TutorialName.SelectionOutlinePanelIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
                    new Tutorial(QuestID.StorehouseLevelUpTo2, TutorialName.DecisionIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
                    new Tutorial(QuestID.StorehouseLevelUpTo2, TutorialName.ConfirmButtonIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
                    new Tutorial(QuestID.StorehouseLevelUpTo2, TutorialName.WaitingQueueMessage, TutorialType.Goddess, TutorialLayerName.GUI, false,
                        new Vector2(320.0f, 46.0f), TermDefinition.Instance.StorehouseLevelUpTo2WaitingQueueMessage)
                }
            },
            {
                QuestID.ManaTreeEstablishing,
                new List<Tutorial>
                {
                    new Tutorial(QuestID.ManaTreeEstablishing, TutorialName.LocationIndicator, TutorialType.Arrow, TutorialLayerName.Default),
                    new Tutorial(QuestID.ManaTreeEstablishing, TutorialName.PanelMessage, TutorialType.Goddess, TutorialLayerName.GUI, true,
                        new Vector2(320.0f, 46.0f), TermDefinition.Instance.ManaTreeEstablishingSelectPanelMessage),
                    new Tutorial(QuestID.ManaTreeEstablishing, TutorialName.SelectionIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
                    new Tutorial(QuestID.ManaTreeEstablishing, TutorialName.DecisionIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
                    new Tutorial(QuestID.ManaTreeEstablishing, TutorialName.ConfirmButtonIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
                    new Tutorial(QuestID.ManaTreeEstablishing, TutorialName.WaitingQueueMessage, TutorialType.Goddess, TutorialLayerName.GUI, false,
                        new Vector2(320.0f, 46.0f), TermDefinition.Instance.ManaTreeEstablishingWaitingQueueMessage)
                }
            },
            {
                QuestID.ManaTreeLevelUpTo2,
                new List<Tutorial>
                {
                    new Tutorial(QuestID.ManaTreeLevelUpTo2, TutorialName.LocationIndicator, TutorialType.Arrow, TutorialLayerName.Default),
                    new Tutorial(QuestID.ManaTreeLevelUpTo2, TutorialName.PanelMessage, TutorialType.Goddess, TutorialLayerName.GUI, true,
                        new Vector2(320.0f, 46.0f), TermDefinition.Instance.ManaTreeLevelUpTo2SelectPanelMessage),
                    new Tutorial(QuestID.ManaTreeLevelUpTo2, TutorialName.SelectionOutlinePanelIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
                    new Tutorial(QuestID.ManaTreeLevelUpTo2, TutorialName.DecisionIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
                    new Tutorial(QuestID.ManaTreeLevelUpTo2, TutorialName.ConfirmButtonIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
                    new Tutorial(QuestID.ManaTreeLevelUpTo2, TutorialName.WaitingQueueMessage, TutorialType.Goddess, TutorialLayerName.GUI, false,
                        new Vector2(320.0f, 46.0f), TermDefinition.Instance.ManaTreeLevelUpTo2WaitingQueueMessage)
                }
            },
            {
                QuestID.CastleLevelUpTo2,
                new List<Tutorial>
                {
                    new Tutorial(QuestID.CastleLevelUpTo2, TutorialName.LocationIndicator, TutorialType.Arrow, TutorialLayerName.Default),
                    new Tutorial(QuestID.CastleLevelUpTo2, TutorialName.PanelMessage, TutorialType.Goddess, TutorialLayerName.GUI, true,
                        new Vector2(320.0f, 46.0f), TermDefinition.Instance.CastleLevelUpTo2SelectPanelMessage),
                    new Tutorial(QuestID.CastleLevelUpTo2, TutorialName.SelectionOutlinePanelIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
                    new Tutorial(QuestID.CastleLevelUpTo2, TutorialName.DecisionIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
                    new Tutorial(QuestID.CastleLevelUpTo2, TutorialName.ConfirmButtonIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
                    new Tutorial(QuestID.CastleLevelUpTo2, TutorialName.WaitingQueueMessage, TutorialType.Goddess, TutorialLayerName.GUI, false,
                        new Vector2(320.0f, 46.0f), TermDefinition.Instance.CastleLevelUpTo2WaitingQueueMessage)
                }
            },
            {
                QuestID.FieldEstablishingOfSecond,
                new List<Tutorial>
                {
                    new Tutorial(QuestID.FieldEstablishingOfSecond, TutorialName.LocationIndicator, TutorialType.Arrow, TutorialLayerName.Default),
                    new Tutorial(QuestID.FieldEstablishingOfSecond, TutorialName.PanelMessage, TutorialType.Goddess, TutorialLayerName.GUI, true,
                        new Vector2(320.0f, 46.0f), TermDefinition.Instance.FieldEstablishingOfSecondSelectPanelMessage),
                    new Tutorial(QuestID.FieldEstablishingOfSecond, TutorialName.SelectionIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
                    new Tutorial(QuestID.FieldEstablishingOfSecond, TutorialName.DecisionIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
                    new Tutorial(QuestID.FieldEstablishingOfSecond, TutorialName.ConfirmButtonIndicator, TutorialType.Arrow, TutorialLayerName.GUI),
                    new Tutorial(QuestID.FieldEstablishingOfSecond, TutorialName.WaitingQueueMessage, TutorialType.Goddess, TutorialLayerName.GUI, false,
                        new Vector2(320.0f, 46.0f), TermDefinition.Instance.FieldEstablishingOfSecondWaitingQueueMessage)
                }
            },
			{
				QuestID.DungeonEntry,
				new List<Tutorial>()
				{
					new Tutorial(QuestID.DungeonEntry, TutorialName.DungeonSearch, TutorialType.Arrow, TutorialLayerName.Default),
					new Tutorial(QuestID.DungeonEntry, TutorialName.DungeonSearchBalloon, TutorialType.Goddess, TutorialLayerName.GUI, true,
						null, TermDefinition.Instance.TutorialDungeonEntrySearchBalloonMessage),
					new Tutorial(QuestID.DungeonEntry, TutorialName.DungeonHuntingBalloon, TutorialType.Goddess, TutorialLayerName.GUI)
					{
						Text = TermDefinition.Instance.TutorialDungeonHuntingBalloonMessage
					},
					new Tutorial(QuestID.DungeonEntry, TutorialName.DungeonTimeSelect, TutorialType.Arrow, TutorialLayerName.Default),
					new Tutorial(QuestID.DungeonEntry, TutorialName.DungeonTimeSelectBalloon, TutorialType.Goddess, TutorialLayerName.GUI, true,
						null, TermDefinition.Instance.TutorialDungeonEntryTimeSelectBalloonMessage),
					new Tutorial(QuestID.DungeonEntry, TutorialName.DungeonUnitDispatch, TutorialType.Arrow, TutorialLayerName.Default),
					new Tutorial(QuestID.DungeonEntry, TutorialName.DungeonUnitDispatchBalloon, TutorialType.Goddess, TutorialLayerName.GUI, true,
						null, TermDefinition.Instance.TutorialDungeonEntryUnitDispatchBalloonMessage),
					new Tutorial(QuestID.DungeonEntry, TutorialName.DungeonUnitEdit, TutorialType.Arrow, TutorialLayerName.Default),
					new Tutorial(QuestID.DungeonEntry, TutorialName.DungeonUnitEditBalloon, TutorialType.Goddess, TutorialLayerName.GUI, true,
						null, TermDefinition.Instance.TutorialDungeonEntryUnitEditBalloonMessage)
				}
			}
        };

        /// <summary>
        /// Returns a fixed anchor of x 60, y 124 and keeps the caller's depth. Passing z = 0 leaves
        /// the depth to TutorialView.Show, which then uses the camera's z plus 30.
        /// </summary>
        public static Vector3 DefaultBalloonPosision(float z)
        {
            return new Vector3(60.0f, 124.0f, z);
        }

        /// <summary>
        /// The quest's numeric QuestId is cast straight to the QuestID enum, so the two numberings
        /// must agree for a quest to reach its list. Returns null when the quest is null, when its
        /// id has no entry in the table, or when its list has no step with that name.
        /// </summary>
        private static Tutorial GetTutorial(Solleren.TSS.RPC.Quest quest, TutorialName tutorialName)
        {
            // Starts as null so every miss falls through to the single return at the end.
            Tutorial t = null;
            // A null quest skips the lookup entirely.
            if(quest != null)
            {
                List<Tutorial> tuts = null;
                // On a missing key, TryGetValue leaves tuts null instead of throwing as the
                // indexer would, and the check below relies on that.
                Tutorials.TryGetValue((QuestID)quest.QuestId, out tuts);
                if(tuts != null)
                {
                    // List.Find scans in order and yields the first step whose Name matches, or
                    // null if none does. It returns the very instance stored in the table, not a
                    // copy. Text has a public setter, so call Clone before changing the text if
                    // later lookups should still see the original.
                    t = tuts.Find(delegate(Tutorial tut) {
                        return tut.Name == tutorialName;
                    });
                }
            }
            return t;
        }

        /// <summary>
        /// GameModel.Current and its User must be non-null, or the member access throws; a null
        /// KeyQuest just yields null. With key quest SetupUnit, asking for LocationIndicator
        /// returns the Finger step, while PanelMessage returns null because that quest defines no
        /// such step.
        /// </summary>
        public static Tutorial GetCurrentQuestTutorial(TutorialName tutorialName)
        {
            return GetTutorial(GameModel.Current.User.KeyQuest, tutorialName);
        }
    }

    /// <summary>
    /// A single tutorial step: its quest, which guide element it stands for, how TutorialView draws
    /// it (Type, Size), the layer it renders on, and an optional message. Both constructors go
    /// through Init, so every property is assigned in one place.
    /// </summary>
    public class Tutorial
    {
        public string _text;

        /// <summary>
        /// Short form for a step with Duplicate false and no size or message. A null Size makes
        /// TutorialView fall back to the default size for the Type. A null Text leaves the shown
        /// balloon's current text unchanged. Text can still be set afterwards, as the
        /// DungeonHuntingBalloon entry does with an object initializer.
        /// </summary>
        public Tutorial(QuestID questID, TutorialName tutorialName, TutorialType type, TutorialLayerName layer)
        {
            Init(questID, tutorialName, type, layer, false, null, null);
        }

        /// <summary>
        /// Full form; a null size still means the view's default for the Type, and text is stored
        /// into Text as given.
        /// </summary>
        public Tutorial(QuestID questID, TutorialName tutorialName, TutorialType type, TutorialLayerName layer, bool duplicate, Vector2? size, string text)
        {
            Init(questID, tutorialName, type, layer, duplicate, size, text);
        }

        public QuestID QuestID { get; private set; }
        /// <summary>
        /// Lookup key within a quest's list; GetTutorial compares it with ==.
        /// </summary>
        public TutorialName Name { get; private set; }
        /// <summary>
        /// Selects the branch in TutorialView.Show; the table uses Arrow, Goddess and Finger, and
        /// no entry uses Balloon.
        /// </summary>
        public TutorialType Type { get; private set; }
        /// <summary>
        /// TutorialView turns this into a Unity layer with LayerMask.NameToLayer(layer.ToString()),
        /// so each TutorialLayerName member must be spelled exactly like a layer defined in the
        /// project.
        /// </summary>
        public TutorialLayerName Layer { get; private set; }
        /// <summary>
        /// Stored and carried over by Clone; TutorialView.Show does not read it.
        /// </summary>
        public bool Duplicate { get; private set; }
        /// <summary>
        /// Nullable so that "no size" differs from a zero size: a 0x0 value would be applied as
        /// given, not replaced by the default.
        /// </summary>
        public Vector2? Size { get; private set; }
        /// <summary>
        /// The only property with a public setter, so message text can be attached or replaced
        /// after construction.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// The format parameter is stored unchanged into Text; no formatting is applied here.
        /// </summary>
        private void Init(QuestID questID, TutorialName tutorialName, TutorialType type, TutorialLayerName layer, bool duplicate, Vector2? size, string format)
        {
            QuestID = questID;
            Name = tutorialName;
            Type = type;
            Layer = layer;
            Duplicate = duplicate;
            Size = size;
            Text = format;
        }

        /// <summary>
        /// Gives a caller an instance whose Text can change without touching the shared table
        /// entry. Size is a nullable struct, so it is copied by value, and Text is an immutable
        /// string.
        /// </summary>
        public Tutorial Clone()
        {
            var c = new Tutorial(QuestID, Name, Type, Layer, Duplicate, Size, Text);
            return c;
        }
    }
}
