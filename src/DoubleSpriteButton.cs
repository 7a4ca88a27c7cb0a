/*
 * A selectable tab: a click runs the caller's action, then Select shows the highlight, recolours
 * the label and disables the button, so a selected tab can't be clicked again until UnSelect.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoubleSpriteButton : MonoBehaviour {

    [SerializeField] private Color NormalColor;

    [SerializeField] private Color SelectColor;

    [SerializeField] private Text txtName;

    [SerializeField] private GameObject ImgNormal;

    [SerializeField] private Image ImgSelect;

    /// <summary>
    /// The caller's listener is added before Select, so on each click it runs first; the button
    /// starts unselected.
    /// </summary>
    public void InitWithListener(UnityEngine.Events.UnityAction call, string name) {
        Button btn = GetComponent<Button>();
        btn.onClick.AddListener(call);
        btn.onClick.AddListener(Select);
        txtName.text = name;
        UnSelect();
    }

    private void Select() {
        ImgSelect.color = new Color(1, 1, 1, 1);
        txtName.color = SelectColor;
        ImgNormal.SetActive(false);
        GetComponent<Button>().interactable = false;
    }

    public void UnSelect() {
        ImgSelect.color = new Color(1, 1, 1, 0.01f);
        txtName.color = NormalColor;
        ImgNormal.SetActive(true);
        GetComponent<Button>().interactable = true;
    }
}
