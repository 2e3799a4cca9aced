/*
 * One row in the village list; it holds a village id and exposes its text, background and action
 * button so VillageListView can fill it. The button is switched among three states: enabled with a
 * move or construct handler, shown but disabled with no handler, or hidden. The requested
 * visibility is kept in a field and reapplied whenever the object is enabled.
 */
using Solleren.TSS.Models;
using Solleren.IteratorTasks;
using Solleren.TSS.RPC;
using Solleren.TSS.RPC.HashValue;
using UnityEngine;

public class VillageListItem: MonoBehaviour
{
	#region UnityEditor

    [SerializeField]
    private SpriteText cityText = null;

    [SerializeField]
    private SpriteText queueText = null;

    [SerializeField]
    private GameObject moveButton = null;

    [SerializeField]
    private UISlicedSprite background = null;
	
	#endregion

    /// <summary>
    /// The UIButton component of moveButton, cached on first use through MoveButton.
    /// </summary>
    private UIButton uiMoveButton;

    /// <summary>
    /// The last visibility requested; it starts true, so a row shows its button until told
    /// otherwise.
    /// </summary>
    private bool moveButtonVisible = true;
	
	/// <value>The village id.</value>
    public int VillageId { get; set; }

	/// <value>The city text.</value>
    public SpriteText CityText
    {
        get
        {
            return this.cityText;
        }
    }

	/// <value>The queue text.</value>
    public SpriteText QueueText
    {
        get
        {
            return this.queueText;
        }
    }

	/// <value>The background.</value>
    public UISlicedSprite Background
    {
        get
        {
            return this.background;
        }
    }

	/// <value>The move button.</value>
    public UIButton MoveButton
    {
        get
        {
            // The component lookup runs only once, and later reads return the cached button.
            if (this.uiMoveButton == null)
            {
                this.uiMoveButton = this.moveButton.GetComponent<UIButton>();
            }
            return this.uiMoveButton;
        }
    }

    private void OnEnable()
    {
        // Reapplies the stored visibility each time the row is enabled; the null check skips rows
        // whose button reference is unset.
        if (this.moveButton != null)
        {
            this.SetMoveButtonVisible(this.moveButtonVisible);
        }
    }

	/// <param name="visible">If set to <c>true</c> visible.</param>
    public void SetMoveButtonVisible(bool visible)
    {
        this.moveButtonVisible = visible;
        this.moveButton.SetActive(this.moveButtonVisible);
    }

	/// <param name="villageId">Village identifier.</param>
	/// <param name="onMoveButton">On move button.</param>
    public void EnableMoveToVillageButton(int villageId, EZInputDelegate onMoveButton)
    {
        this.MoveButton.Text = TermDefinition.Instance.ChangeVillage;
        this.MoveButton.controlIsEnabled = true;
        this.VillageId = villageId;
        this.MoveButton.SetInputDelegate(onMoveButton);
        this.SetMoveButtonVisible(true);
    }

	/// <param name="onConstructionButton">On construction button.</param>
    public void EnableConstructVillageButton(EZInputDelegate onConstructionButton)
    {
        // Unlike EnableMoveToVillageButton, this leaves VillageId unchanged.
        this.MoveButton.Text = TermDefinition.Instance.Construction;
        this.MoveButton.controlIsEnabled = true;
        this.MoveButton.SetInputDelegate(onConstructionButton);
        this.SetMoveButtonVisible(true);
    }

	/// <param name="buttonText">Button text.</param>
    public void DisableButton(string buttonText)
    {
        this.MoveButton.Text = buttonText;
        this.MoveButton.controlIsEnabled = false;
        // The button stays visible with the given text, but with no handler attached.
        this.MoveButton.SetInputDelegate(null);
        this.SetMoveButtonVisible(true);
    }

    public void HideButton()
    {
        this.MoveButton.controlIsEnabled = false;
        this.MoveButton.SetInputDelegate(null);
        this.SetMoveButtonVisible(false);
    }
}
