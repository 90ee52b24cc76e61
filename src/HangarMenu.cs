/*
 * Drives a hangar screen that scrolls a row of warplanes, set 500 units apart, with Previous and
 * Next, and fills in the shown plane's name, speed text, stat pips, missile icons and lock state.
 * Update eases the row toward warplaneTargetPositionX every frame, so index changes only move the
 * target. Buying checks a price per index and, from index 2 on, that the previous plane is owned;
 * it then writes money and ownership through PlayerInformation and refreshes the lock display. A
 * repeating check toggles a free-money button that plays a video through AD and adds 10000 in its
 * callback.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class HangarMenu : MonoBehaviour
{
	public Transform warplanes;
	/// <summary>
	/// The currently shown plane. Previous and Next keep it within minIndex..maxIndex, and it
	/// indexes warplanesInfo and PlayerInformation.warplanes, so both must cover that range.
	/// </summary>
	public int warplaneIndex = 0;
	public int warplaneTargetPositionX = 0;
	public int minIndex = 0;
	public int maxIndex = 0;
	public GameObject previousUI;
	public GameObject nextUI;
	public exSpriteFont warplaneInfoNameFont;
	public exSpriteFont warplaneInfoMaxSpeedFont;
	public exSprite[] pointUIs;
	public WarplanesInfo[] warplanesInfo;
	public exSprite[] speedPropertyPoints;
	public exSprite[] accelerationPropertyPoints;
	public exSprite[] volumePropertyPoints;
	public exSprite[] missileCountProperty;
	public GameObject warplaneLockRoot;
	public exSpriteFont warplaneLockMoney;
	public exSpriteFont warplaneLockBuyPlaneCondition;
	public BlackWall moneyConditionWarning;
	public BlackWall planeConditionWarning;
	public AudioClip warningSound;
	public GameObject readyMenuPlayRoot;
	/// <summary>
	/// When 1, SetLock also toggles readyMenuPlayRoot and records an owned plane as the one in use.
	/// </summary>
	public int state = 0;
	public AD ad;
	public MainMenuButtonTouch mainMenuButtonTouch;
	public GameObject freeMoney;

	public virtual void Start() {
		ad = ((AD)(GameObject.FindWithTag("DontDestroyOnLoad").GetComponent("AD")));
		InvokeRepeating("CheckAD", 1, 1);
		warplaneIndex = PlayerInformation.GetUsingWarplane();
		// Index 3 places the row at x = -1500. Setting the position directly here, as well as the
		// target, makes the screen open without a slide.
		int startPositionX = warplaneIndex * -500;
		Vector3 position = warplanes.localPosition;
		position.x = startPositionX;
		warplanes.localPosition = position;
		warplaneTargetPositionX = warplaneIndex * -500;
		if (warplaneIndex == minIndex)
		{
			HidePrevious();
		}
		else
		{
			ShowPrevious();
		}
		if (warplaneIndex == maxIndex)
		{
			HideNext();
		}
		else
		{
			ShowNext();
		}
		SetPropertyPoint(warplaneIndex);
		SetLock(warplaneIndex);
	}

	public virtual void Update() {
		// Lerp clamps t at 1, so on frames of 1/6 s or longer the row lands exactly on its target.
		float positionX = Mathf.Lerp(warplanes.localPosition.x, warplaneTargetPositionX, Time.deltaTime * 6);
		Vector3 position = warplanes.localPosition;
		position.x = positionX;
		warplanes.localPosition = position;
	}

	public virtual void Previous() {
		if (warplaneIndex >= minIndex + 1)
		{
			warplaneIndex--;
			warplaneTargetPositionX = warplaneIndex * -500;
			if (warplaneIndex == minIndex)
			{
				HidePrevious();
			}
			// Leaving the top index re-shows the next arrow only if it was hidden.
			if (!nextUI.active)
			{
				ShowNext();
			}
			SetPropertyPoint(warplaneIndex);
			SetLock(warplaneIndex);
		}
	}

	public virtual void Next() {
		if (warplaneIndex <= maxIndex - 1)
		{
			warplaneIndex++;
			warplaneTargetPositionX = warplaneIndex * -500;
			if (warplaneIndex == maxIndex)
			{
				HideNext();
			}
			if (!previousUI.active)
			{
				ShowPrevious();
			}
			SetPropertyPoint(warplaneIndex);
			SetLock(warplaneIndex);
		}
	}

	public virtual void HidePrevious() {
		previousUI.SetActive(false);
	}

	public virtual void ShowPrevious() {
		previousUI.SetActive(true);
	}

	public virtual void HideNext() {
		nextUI.SetActive(false);
	}

	public virtual void ShowNext() {
		nextUI.SetActive(true);
	}

	/// <summary>
	/// First sets the price and prerequisite labels by index; an index outside 0 to 5 keeps the
	/// previous labels. Then the flag for that index in PlayerInformation.warplanes, parsed from
	/// its string form, decides the lock: nonzero shows the lock overlay and zero hides it.
	/// </summary>
	public virtual void SetLock(int nowIndex) {
		int index = nowIndex;
		if (index == 0)
		{
			warplaneLockMoney.text = "$10,000";
			warplaneLockBuyPlaneCondition.text = "NONE";
		}
		else if (index == 1)
		{
			warplaneLockMoney.text = "$60,000";
			warplaneLockBuyPlaneCondition.text = "F-86";
		}
		else if (index == 2)
		{
			warplaneLockMoney.text = "$600,000";
			warplaneLockBuyPlaneCondition.text = "F-18";
		}
		else if (index == 3)
		{
			warplaneLockMoney.text = "$1,200,000";
			warplaneLockBuyPlaneCondition.text = "MIG29";
		}
		else if (index == 4)
		{
			warplaneLockMoney.text = "$2,400,000";
			warplaneLockBuyPlaneCondition.text = "SU35";
		}
		else if (index == 5)
		{
			warplaneLockMoney.text = "$5,000,000";
			warplaneLockBuyPlaneCondition.text = "F-22";
		}
		if (UnityBuiltins.parseInt(PlayerInformation.warplanes[nowIndex].ToString()) != 0)
		{
			warplaneLockRoot.SetActive(true);
			warplaneLockMoney.gameObject.SetActive(true);
			if (state == 1)
			{
				readyMenuPlayRoot.SetActive(false);
			}
		}
		else
		{
			warplaneLockRoot.SetActive(false);
			warplaneLockMoney.gameObject.SetActive(true);
			if (state == 1)
			{
				readyMenuPlayRoot.SetActive(true);
				// While state is 1, browsing to an owned plane makes it the plane in use at once,
				// with no separate confirm step.
				PlayerInformation.SetUsingWarplane(nowIndex);
			}
		}
	}

	public virtual void FreeMoney() {
		// WatchVideoFinished is passed as the callback, so the money is added there and not in
		// this method.
		ad.WatchVideo(new Action(this.WatchVideoFinished));
	}

	public virtual void WatchVideoFinished() {
		PlayerInformation.SetMoney(PlayerInformation.GetMoney() + 10000);
		mainMenuButtonTouch.UpdateMoneyInfoUI();
	}

	/// <summary>
	/// Prices match the SetLock labels: 60,000, 600,000, 1,200,000, 2,400,000 and 5,000,000 for
	/// indexes 1 to 5. Index 1 needs only money, while 2 to 5 also need the flag at index minus one
	/// to be 0. On success, money and ownership are written first, then the caller's callable runs
	/// with no arguments, then SetLock rereads the flags. Example: buying index 2 with 700,000 and
	/// index 1 owned leaves 100,000.
	/// </summary>
	public virtual void BuyWarplane(ICallable UpdateMoneyInfoUI) {
		int index = warplaneIndex;
		if (index == 1)
		{
			if (PlayerInformation.GetMoney() >= 60000)
			{
				BuySuccess(PlayerInformation.GetMoney() - 60000, warplaneIndex);
				UpdateMoneyInfoUI.Call(new object[0]);
				SetLock(warplaneIndex);
			}
			else
			{
				AudioSource.PlayClipAtPoint(warningSound, Vector3.zero);
				moneyConditionWarning.ActiveBlackWall();
			}
		}
		else if (index == 2)
		{
			if (UnityBuiltins.parseInt(PlayerInformation.warplanes[warplaneIndex - 1].ToString()) == 0)
			{
				if (PlayerInformation.GetMoney() >= 600000)
				{
					BuySuccess(PlayerInformation.GetMoney() - 600000, warplaneIndex);
					UpdateMoneyInfoUI.Call(new object[0]);
					SetLock(warplaneIndex);
				}
				else
				{
					AudioSource.PlayClipAtPoint(warningSound, Vector3.zero);
					moneyConditionWarning.ActiveBlackWall();
				}
			}
			else
			{
				// When the previous plane is missing, the plane warning appears, and the money
				// warning is added if the balance is also short, so both can show together.
				AudioSource.PlayClipAtPoint(warningSound, Vector3.zero);
				planeConditionWarning.ActiveBlackWall();
				if (PlayerInformation.GetMoney() < 600000)
				{
					moneyConditionWarning.ActiveBlackWall();
				}
			}
		}
		else if (index == 3)
		{
			if (UnityBuiltins.parseInt(PlayerInformation.warplanes[warplaneIndex - 1].ToString()) == 0)
			{
				if (PlayerInformation.GetMoney() >= 1200000)
				{
					BuySuccess(PlayerInformation.GetMoney() - 1200000, warplaneIndex);
					UpdateMoneyInfoUI.Call(new object[0]);
					SetLock(warplaneIndex);
				}
				else
				{
					AudioSource.PlayClipAtPoint(warningSound, Vector3.zero);
					moneyConditionWarning.ActiveBlackWall();
				}
			}
			else
			{
				AudioSource.PlayClipAtPoint(warningSound, Vector3.zero);
				planeConditionWarning.ActiveBlackWall();
				if (PlayerInformation.GetMoney() < 1200000)
				{
					moneyConditionWarning.ActiveBlackWall();
				}
			}
		}
		else if (index == 4)
		{
			if (UnityBuiltins.parseInt(PlayerInformation.warplanes[warplaneIndex - 1].ToString()) == 0)
			{
				if (PlayerInformation.GetMoney() >= 2400000)
				{
					BuySuccess(PlayerInformation.GetMoney() - 2400000, warplaneIndex);
					UpdateMoneyInfoUI.Call(new object[0]);
					SetLock(warplaneIndex);
				}
				else
				{
					AudioSource.PlayClipAtPoint(warningSound, Vector3.zero);
					moneyConditionWarning.ActiveBlackWall();
				}
			}
			else
			{
				AudioSource.PlayClipAtPoint(warningSound, Vector3.zero);
				planeConditionWarning.ActiveBlackWall();
				if (PlayerInformation.GetMoney() < 2400000)
				{
					moneyConditionWarning.ActiveBlackWall();
				}
			}
		}
		else if (index == 5)
		{
			if (UnityBuiltins.parseInt(PlayerInformation.warplanes[warplaneIndex - 1].ToString()) == 0)
			{
				if (PlayerInformation.GetMoney() >= 5000000)
				{
					BuySuccess(PlayerInformation.GetMoney() - 5000000, warplaneIndex);
					UpdateMoneyInfoUI.Call(new object[0]);
					SetLock(warplaneIndex);
				}
				else
				{
					AudioSource.PlayClipAtPoint(warningSound, Vector3.zero);
					moneyConditionWarning.ActiveBlackWall();
				}
			}
			else
			{
				AudioSource.PlayClipAtPoint(warningSound, Vector3.zero);
				planeConditionWarning.ActiveBlackWall();
				if (PlayerInformation.GetMoney() < 5000000)
				{
					moneyConditionWarning.ActiveBlackWall();
				}
			}
		}
	}

	/// <summary>
	/// Takes the already reduced balance; callers pass current money minus the price.
	/// </summary>
	public virtual void BuySuccess(int money, int warplaneIndex) {
		PlayerInformation.SetMoney(money);
		PlayerInformation.SetWarplanes(warplaneIndex);
	}

	public virtual void BuyFailed() {
	}

	/// <summary>
	/// Each stat has five pips, filled from a float score that drops by one per pip: 1 or more
	/// remaining gives sprite 8, exactly 0.5 remaining gives sprite 9, and anything else hides the
	/// pip. Example with speedPoint 3.5: pips 0 to 2 are full, pip 3 is half and pip 4 is hidden.
	/// The half test uses exact equality.
	/// </summary>
	public virtual void SetPropertyPoint(int nowIndex) {
		warplaneInfoNameFont.text = warplanesInfo[nowIndex].warplaneName;
		warplaneInfoMaxSpeedFont.text = warplanesInfo[nowIndex].maxSpeed;
		float speedPoint = warplanesInfo[nowIndex].speedPoint;
		float accelerationPoint = warplanesInfo[nowIndex].accelerationPoint;
		float volumePoint = warplanesInfo[nowIndex].volumePoint;
		int missileCount = warplanesInfo[nowIndex].missileCount;
		for (int i = 0; i < 5; i++)
		{
			speedPropertyPoints[i].renderer.enabled = true;
			if (!(speedPoint - 1 < 0))
			{
				speedPropertyPoints[i].SetSprite(speedPropertyPoints[i].atlas, 8, false);
			}
			else if (speedPoint - 1 == - 0.5f)
			{
				speedPropertyPoints[i].SetSprite(speedPropertyPoints[i].atlas, 9, false);
			}
			else
			{
				speedPropertyPoints[i].renderer.enabled = false;
			}
			speedPoint--;
		}
		for (int i = 0; i < 5; i++)
		{
			accelerationPropertyPoints[i].renderer.enabled = true;
			if (!(accelerationPoint - 1 < 0))
			{
				accelerationPropertyPoints[i].SetSprite(accelerationPropertyPoints[i].atlas, 8, false);
			}
			else if (accelerationPoint - 1 == - 0.5f)
			{
				accelerationPropertyPoints[i].SetSprite(accelerationPropertyPoints[i].atlas, 9, false);
			}
			else
			{
				accelerationPropertyPoints[i].renderer.enabled = false;
			}
			accelerationPoint--;
		}
		for (int i = 0; i < 5; i++)
		{
			volumePropertyPoints[i].renderer.enabled = true;
			if (!(volumePoint - 1 < 0))
			{
				volumePropertyPoints[i].SetSprite(volumePropertyPoints[i].atlas, 8, false);
			}
			else if (volumePoint - 1 == - 0.5f)
			{
				volumePropertyPoints[i].SetSprite(volumePropertyPoints[i].atlas, 9, false);
			}
			else
			{
				volumePropertyPoints[i].renderer.enabled = false;
			}
			volumePoint--;
		}
		// Shows the first missileCount of four icons; 0 hides them all, and 4 or more shows them
		// all.
		for (int i = 0; i < 4; i++)
		{
			if (i < missileCount)
			{
				missileCountProperty[i].gameObject.SetActive(true);
			}
			else
			{
				missileCountProperty[i].gameObject.SetActive(false);
			}
		}
	}

	public virtual void CheckAD() {
		if (ad.HasUnityAD())
		{
			freeMoney.SetActive(true);
		}
		else
		{
			freeMoney.SetActive(false);
		}
	}
}
