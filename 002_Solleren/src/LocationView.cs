/*
 * Represents one selectable direction button, with an optional light overlay and an optional
 * shadow. The owner supplies the name, description and tap callback through SetData, greys the
 * button out with SetEnabled and highlights it with SetSelected. The input handler forwards every
 * tap to the callback and, while the location is enabled, changes the light's tint on press and
 * release.
 */
using System;
using UnityEngine;
using Solleren.TSS.Models;

public class LocationView : MonoBehaviour
{
    [SerializeField]
    private WorldSelectionViewModel.DirectionID id;

    [SerializeField]
    private UIButton button = null;

    [SerializeField]
    private GameObject light = null;

    [SerializeField]
    private GameObject shadow = null;

    private Action<LocationView> onButtonTap;

    /// <summary>
    /// Alpha 0 makes the light invisible when it is not hovered.
    /// </summary>
    private static readonly Color normalLightColor = new Color(0.5f, 0.5f, 0.5f, 0);

    [SerializeField]
    private Color hoverLightColor = new Color(0.5f, 0.5f, 0.5f, 0.15f);

    public UIButton Button
    {
        get
        {
            return this.button;
        }
    }

    public WorldSelectionViewModel.DirectionID Id
    {
        get
        {
            return this.id;
        }
    }

    public string Name { get; private set; }
    public string Description { get; private set; }
    public bool IsEnabled { get; private set; }

    void Start()
    {
        this.button.AddInputDelegate(this.OnButtonInput);
        if (this.shadow != null) {
            // The shadow starts hidden, so a location looks enabled until SetEnabled(false) is
            // called.
            Utility.SetActive(this.shadow.gameObject, false);
        }
    }

    public void SetData(string name,string description, Action<LocationView> onButtonTap)
    {
        // Setting the data also re-enables the location.
        this.IsEnabled = true;
        this.Name = name;
        this.Description = description;
        this.onButtonTap = onButtonTap;
    }

    public void SetEnabled(bool enabled)
    {
        this.IsEnabled = enabled;
        if (this.shadow != null) {
            // The shadow shows exactly when the location is disabled.
            Utility.SetActive(this.shadow.gameObject, !enabled);
        }
    }

    public void SetSelected(bool selected)
    {
        if (this.light == null) return;
        if (selected) {
            this.light.animation.Play();
        }
        else {
            this.light.animation.Stop();
            // Deselecting also resets the tint, in case a hover tint was left on.
            this.SetHover(false);
        }
    }

    public void SetHover(bool isHover)
    {
        if (this.light == null) return;

        var alpha = isHover ? this.hoverLightColor : normalLightColor;
        this.light.renderer.material.SetColor("_TintColor", alpha);
    }

    void OnButtonInput(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            // Taps are forwarded even when the location is disabled, so the owner can react, for
            // example with a notice.
            if (this.onButtonTap != null) {
                this.onButtonTap(this);
            }
        }

        // The tint changes only while enabled. A press turns the hover tint on, and a release,
        // moving off or releasing off turns it off.
        if (this.IsEnabled && this.light != null) {
            switch (ptr.evt)
            {
                case POINTER_INFO.INPUT_EVENT.PRESS:
                    SetHover(true);
                    break;
                case POINTER_INFO.INPUT_EVENT.RELEASE:
                case POINTER_INFO.INPUT_EVENT.MOVE_OFF:
                case POINTER_INFO.INPUT_EVENT.RELEASE_OFF:
                    SetHover(false);
                    break;
                default:
                    break;
            }
        }
    }
}
