/*
 * Light callback that receives the light and an object in it, plus three listener phases.
 */
using UnityEngine;

public delegate void Light2DEvent(Light2D lightObject, GameObject objectInLight);
public enum LightEventListenerType { OnEnter, OnStay, OnExit }
