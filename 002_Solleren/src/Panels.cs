/*
 * Serializable holder for one UI panel reference.
 */
using System;
using UnityEngine;

[Serializable]
public class Panels
{
	public UIPanelBase panel;
}
