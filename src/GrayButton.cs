/*
 * Gives a Button's Image the normal or gray material from Managers each time Unity applies a
 * selection state, so the button looks gray only while it is disabled.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.PlayerLoop;
using UnityEngine.Rendering;
using UnityEngine.Serialization;
using UnityEngine.SceneManagement;
using UnityEngine.UI.Extensions;

using LitJson;
using Doozy.Runtime.Signals;

public class GrayButton : Button
{
    Image BtnImage;
    protected override void Awake()
    {
        base.Awake();
        BtnImage = GetComponent<Image>();
    }

    bool lastState;
    protected override void DoStateTransition(SelectionState state, bool instant)
    {
        base.DoStateTransition(state, instant);
        UpdateMaterial(state != SelectionState.Disabled);
    }

    void UpdateMaterial(bool isInteractable)
    {
        // While no Managers instance exists, the material stays as it is.
        if (Managers.Instance == null) return;
        BtnImage.material = isInteractable ? Managers.Instance.NormalMaterial : Managers.Instance.GrayMaterial;
    }
}
