/*
 * Fills two cross-promotion slots, left and right, with the icon and title of games supplied by
 * XPromotionManager, and opens the chosen game's market link when a slot is clicked. The click
 * handlers act only on data that ShowMoreGame has stored, so they do nothing until it has run. A
 * slot whose data came back null keeps its previous image and text.
 */
using UnityEngine;
using UnityEngine.UI;
using ValneRix.Tools;

public class CrossPromotionManager : MonoBehaviour {

	public static CrossPromotionManager Instance {
		get {
			return _instance;
		}
	}

	[SerializeField]
	private Image imgMGLeft;
	[SerializeField]
	private Image imgMGRight;
	[SerializeField]
	private Text txtMGLeft;
	[SerializeField]
	private Text txtMGRight;

	private XPDataInfo dataInfoLeft;
	private XPDataInfo dataInfoRight;

    private static CrossPromotionManager _instance;
	// Use this for initialization
	void Awake () {
		_instance = this;
	}

	public void ClickButtonMoreGameLeft() {
        if (dataInfoLeft != null && dataInfoLeft.marketLink != null)
        {
            Application.OpenURL(dataInfoLeft.marketLink);
        }
	}

	public void ClickButtonMoreGameRight() {
        if (dataInfoRight != null && dataInfoRight.marketLink != null)
        {
            Application.OpenURL(dataInfoRight.marketLink);
        }
	}

	public void ShowMoreGame () {

		// GetGameDataToShow is called once per slot, left first, so the two slots take successive
		// results.
		dataInfoLeft = XPromotionManager.Instance.GetGameDataToShow ();
		if (dataInfoLeft != null) {
			if (dataInfoLeft.iconTexure != null) {
				// The sprite covers the whole texture with a centred pivot at 100 pixels per unit.
				Rect rect = new Rect (0, 0, dataInfoLeft.iconTexure.width, dataInfoLeft.iconTexure.height);
				imgMGLeft.sprite = Sprite.Create (dataInfoLeft.iconTexure, rect, new Vector2 (0.5f, 0.5f), 100f);
			}
			txtMGLeft.text = dataInfoLeft.title;
		}

		dataInfoRight = XPromotionManager.Instance.GetGameDataToShow ();
		if (dataInfoRight != null) {
			if (dataInfoRight.iconTexure != null) {
				Rect rect = new Rect (0, 0, dataInfoRight.iconTexure.width, dataInfoRight.iconTexure.height);
				imgMGRight.sprite = Sprite.Create (dataInfoRight.iconTexure, rect, new Vector2 (0.5f, 0.5f), 100f);
			}
			txtMGRight.text = dataInfoRight.title;
		}
	}
}
