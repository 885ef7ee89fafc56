/*
 * Forwards each toggle change together with the tab itself, so one handler can serve every tab. It
 * can also be locked, which swaps the labels and blocks input.
 */
using System;
using BeastBreaker.Data;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BeastBreaker.UI.WeaponSelection
{
	public class WeaponTabView : MonoBehaviour
	{
		[SerializeField] private TMP_Text normalLabel;
		[SerializeField] private TMP_Text lockedLabel;
		[SerializeField] private Toggle tabToggle;
		[SerializeField] private WeaponType weapon;
		
		public Toggle toggle => tabToggle;
		public WeaponType weaponType => weapon;

		public event Action<WeaponTabView, bool> onToggled;

		private void Awake()
		{
			toggle.onValueChanged.AddListener(OnToggleChanged);
		}

		public void SetIsLocked(bool isLocked)
		{
			normalLabel.enabled = !isLocked;
			lockedLabel.enabled = isLocked;
			// This blocks user toggling only; code can still change the toggle.
			tabToggle.interactable = !isLocked;
		}
		
		private void OnToggleChanged(bool isOn)
		{
			onToggled?.Invoke(this, isOn);
		}
	}
}
