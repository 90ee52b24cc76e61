/*
 * Plays the end-of-mission screen as a timed sequence. StartGameoverUIs stores the mission text
 * and cup count, lowers the music, and schedules the steps by name through Invoke and
 * InvokeRepeating: two black overlays, the mission name and result, the cup panel sliding in, and
 * then the scene, reward, money and button texts. Each Show method is a repeating step that eases
 * one alpha or position toward its target with Mathf.Lerp and cancels its own repeat once it is
 * close enough. The stored cup count later picks the panel and the failed or completed wording, so
 * StartGameoverUIs must run before the delayed steps fire.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class GameOverUIManager : MonoBehaviour
{
	public BGM bgm;
	public Transform missionsRoot;
	public GameObject goldMissions;
	public GameObject silverMissions;
	public GameObject copperMissions;
	public GameObject blackMissions;
	public exSpriteFont missionInfoFont;
	public exSpriteFont missionRewardsFont;
	public exSpriteFont sceneNameFont;
	public exSpriteFont sceneCompleteFont;
	public exSpriteFont missionName;
	public exSpriteFont missionResult;
	public exSprite moneyBG;
	public exSpriteFont moneyFont;
	public GameObject buttons;
	public exSpriteBorder restartButton;
	public exSpriteFont restartButtonFont;
	public exSprite backButton;
	public exSpriteFont backButtonFont;
	public exSprite gameOverBlackWall;
	public exSprite missionResultBlackWall;
	public AD ad;
	private string missionName_String = null;
	private string missionResult_String = null;
	/// <summary>
	/// Cup count from 0 to 3, set by StartGameoverUIs; 0 chooses the black panel and the FAILED
	/// wording, and 1 to 3 choose bronze, silver and gold.
	/// </summary>
	private int cupNum = 0;
	private int sceneNum = 0;

	/// <summary>
	/// The object tagged DontDestroyOnLoad must exist and carry an AD component; FindWithTag
	/// returns null when nothing has that tag, and the GetComponent call then throws.
	/// </summary>
	public virtual void Start() {
		ad = ((AD)(GameObject.FindWithTag("DontDestroyOnLoad").GetComponent("AD")));
	}

	public virtual void PlaySound_FinishFlyIn() {
		AudioSource.PlayClipAtPoint(StaticAudioManager.fontFlyIn_staitc, Vector3.zero);
	}

	public virtual void PlaySound_FontFlyIn() {
		AudioSource.PlayClipAtPoint(StaticAudioManager.fontFlyIn_staitc, Vector3.zero);
	}

	/// <summary>
	/// Must be started as a coroutine for the schedule to run. Timeline from the call: 0.4 s result
	/// overlay (skipped when sceneType is 4), 0.5 s mission text, 1.8 s game-over overlay, 2 s cup
	/// panel, 3 s scene and money texts, 5 s buttons enabled. The steps are found by string name,
	/// so renaming any of them silently drops that step.
	/// </summary>
	public virtual IEnumerator StartGameoverUIs(string missionType, string result, int cupNum, int sceneNum) {
		bgm.VolumeTurnDown();
		missionName_String = missionType;
		missionResult_String = result;
		this.cupNum = cupNum;
		this.sceneNum = sceneNum;
		if (PlayerInformation.sceneType != 4)
		{
			InvokeRepeating("ShowMissionResultBlackWall", 0.4f, 0.03f);
		}
		Invoke("ShowTimeFont", 0.5f);
		InvokeRepeating("ShowGameOverBlackWall", 1.8f, 0.03f);
		Invoke("ShowMission", 2);
		Invoke("ShowSceneAndMissionInfoAndMoneyAndButton", 3);
		// The buttons become active at 5 s, half a second before ShowButtons, scheduled at 3 s
		// plus 2.5 s, begins fading them in.
		yield return new WaitForSeconds(5);
		buttons.SetActive(true);
	}

	public virtual void ShowTimeFont() {
		PlaySound_FontFlyIn();
		missionName.text = missionName_String;
		missionResult.text = missionResult_String;
		// The name text starts fading at once and the result text about 0.2 s later, which
		// staggers their entry.
		InvokeRepeating("ShowTimeFont2", 0.03f, 0.03f);
		InvokeRepeating("ShowTimeFont3", 0.2f, 0.03f);
	}

	public virtual void ShowTimeFont2() {
		// With a factor of 30, Lerp's t reaches 1 on any frame of about 0.033 s or longer, so on
		// slow frames the alpha jumps straight to 1. At 60 fps t is about 0.5, and the alpha goes
		// 0, 0.5, 0.75 and so on, passing 0.99 on the seventh call.
		float topAlpha = Mathf.Lerp(missionName.topColor.a, 1, Time.deltaTime * 30);
		Color topColor = missionName.topColor;
		topColor.a = topAlpha;
		missionName.topColor = topColor;
		float botAlpha = Mathf.Lerp(missionName.botColor.a, 1, Time.deltaTime * 30);
		Color botColor = missionName.botColor;
		botColor.a = botAlpha;
		missionName.botColor = botColor;
		// Only the top colour decides when to stop; the bottom alpha is eased by the same rule,
		// and neither is snapped to exactly 1.
		if (!(missionName.topColor.a < 0.99f))
		{
			CancelInvoke("ShowTimeFont2");
		}
	}

	public virtual void ShowTimeFont3() {
		float topAlpha = Mathf.Lerp(missionResult.topColor.a, 1, Time.deltaTime * 30);
		Color topColor = missionResult.topColor;
		topColor.a = topAlpha;
		missionResult.topColor = topColor;
		float botAlpha = Mathf.Lerp(missionResult.botColor.a, 1, Time.deltaTime * 30);
		Color botColor = missionResult.botColor;
		botColor.a = botAlpha;
		missionResult.botColor = botColor;
		if (!(missionResult.topColor.a < 0.99f))
		{
			CancelInvoke("ShowTimeFont3");
		}
	}

	public virtual void ShowMissionResultBlackWall() {
		float alpha = Mathf.Lerp(missionResultBlackWall.color.a, 1, Time.deltaTime * 5);
		Color color = missionResultBlackWall.color;
		color.a = alpha;
		missionResultBlackWall.color = color;
		// Unlike the text fades, the overlay is set to exactly 1 before the repeat is cancelled,
		// so no residual transparency is left.
		if (!(missionResultBlackWall.color.a < 0.99f))
		{
			Color finalColor = missionResultBlackWall.color;
			finalColor.a = 1;
			missionResultBlackWall.color = finalColor;
			CancelInvoke("ShowMissionResultBlackWall");
		}
	}

	public virtual void ShowGameOverBlackWall() {
		// Factor 1 makes this the slowest fade. At 60 fps each call closes about 1.7% of the gap,
		// so reaching 0.99 from 0 takes around 270 calls, roughly 8 s at the 0.03 s repeat.
		float alpha = Mathf.Lerp(gameOverBlackWall.color.a, 1, Time.deltaTime * 1);
		Color color = gameOverBlackWall.color;
		color.a = alpha;
		gameOverBlackWall.color = color;
		if (!(gameOverBlackWall.color.a < 0.99f))
		{
			Color finalColor = gameOverBlackWall.color;
			finalColor.a = 1;
			gameOverBlackWall.color = finalColor;
			CancelInvoke("ShowGameOverBlackWall");
		}
	}

	public virtual void ShowMission() {
		int missionIndex = PlayerInformation.missionNum;
		SceneMissionInfo missionInfo = MissionInfo.sceneMissionInfos[missionIndex];
		int cup = cupNum;
		// A cup count outside 0 to 3 activates no panel and leaves missionInfoFont's text as it
		// was.
		if (cup == 0)
		{
			blackMissions.SetActive(true);
			missionInfoFont.text = "FAILED";
		}
		else if (cup == 1)
		{
			copperMissions.SetActive(true);
			missionInfoFont.text = "ACHIEVED BRONZE";
		}
		else if (cup == 2)
		{
			silverMissions.SetActive(true);
			missionInfoFont.text = "ACHIEVED SILVER";
		}
		else if (cup == 3)
		{
			goldMissions.SetActive(true);
			missionInfoFont.text = "ACHIEVED GOLD";
		}
		missionRewardsFont.text = "+ $" + FigureToString.FigureInsertComma(PlayerInformation.GetTempMoney());
		PlaySound_FinishFlyIn();
		InvokeRepeating("ShowMission2", 0.03f, 0.03f);
	}

	public virtual void ShowMission2() {
		// Slides the panel root toward local x 0 with factor 10. The stop test assumes a start to
		// the left: any x at or above -0.01, including a positive start, cancels the repeat on the
		// first call without snapping.
		float positionX = Mathf.Lerp(missionsRoot.localPosition.x, 0, Time.deltaTime * 10);
		Vector3 position = missionsRoot.localPosition;
		position.x = positionX;
		missionsRoot.localPosition = position;
		if (!(missionsRoot.localPosition.x < -0.01f))
		{
			CancelInvoke("ShowMission2");
		}
	}

	/// <summary>
	/// Schedule from this call: scene name now, completion text at 0.5 s with a second fly-in
	/// sound, cup text at 1 s, reward text at 1.5 s, money and its background at 2 s, and buttons
	/// at 2.5 s, each fading with factor 5. The music turned down at the start is raised again
	/// here.
	/// </summary>
	public virtual void ShowSceneAndMissionInfoAndMoneyAndButton() {
		bgm.VolumeTurnUp();
		sceneNameFont.text = PlayerInformation.missionName;
		// This wording follows cupNum alone, so it agrees with the panel chosen in ShowMission.
		if (cupNum == 0)
		{
			sceneCompleteFont.text = "FAILED";
		}
		else
		{
			sceneCompleteFont.text = "COMPLETED";
		}
		moneyFont.text = "$" + FigureToString.FigureInsertComma(PlayerInformation.GetMoney());
		InvokeRepeating("ShowSceneName", 0.03f, 0.03f);
		PlaySound_FontFlyIn();
		InvokeRepeating("ShowSceneComplete", 0.5f, 0.03f);
		Invoke("PlaySound_FontFlyIn", 0.5f);
		InvokeRepeating("ShowMissionCupInfo", 1, 0.03f);
		InvokeRepeating("ShowMissionRewards", 1.5f, 0.03f);
		InvokeRepeating("ShowMoney", 2, 0.03f);
		InvokeRepeating("ShowButtons", 2.5f, 0.03f);
	}

	public virtual void ShowSceneName() {
		// Factor 5 at 60 fps gives t of about 0.083, so each call closes about 8% of the gap;
		// reaching 0.99 from 0 takes about 53 calls, around 1.6 s.
		float topAlpha = Mathf.Lerp(sceneNameFont.topColor.a, 1, Time.deltaTime * 5);
		Color topColor = sceneNameFont.topColor;
		topColor.a = topAlpha;
		sceneNameFont.topColor = topColor;
		float botAlpha = Mathf.Lerp(sceneNameFont.botColor.a, 1, Time.deltaTime * 5);
		Color botColor = sceneNameFont.botColor;
		botColor.a = botAlpha;
		sceneNameFont.botColor = botColor;
		if (!(sceneNameFont.topColor.a < 0.99f))
		{
			CancelInvoke("ShowSceneName");
		}
	}

	public virtual void ShowSceneComplete() {
		float topAlpha = Mathf.Lerp(sceneCompleteFont.topColor.a, 1, Time.deltaTime * 5);
		Color topColor = sceneCompleteFont.topColor;
		topColor.a = topAlpha;
		sceneCompleteFont.topColor = topColor;
		float botAlpha = Mathf.Lerp(sceneCompleteFont.botColor.a, 1, Time.deltaTime * 5);
		Color botColor = sceneCompleteFont.botColor;
		botColor.a = botAlpha;
		sceneCompleteFont.botColor = botColor;
		if (!(sceneCompleteFont.topColor.a < 0.99f))
		{
			CancelInvoke("ShowSceneComplete");
		}
	}

	public virtual void ShowMissionCupInfo() {
		float topAlpha = Mathf.Lerp(missionInfoFont.topColor.a, 1, Time.deltaTime * 5);
		Color topColor = missionInfoFont.topColor;
		topColor.a = topAlpha;
		missionInfoFont.topColor = topColor;
		float botAlpha = Mathf.Lerp(missionInfoFont.botColor.a, 1, Time.deltaTime * 5);
		Color botColor = missionInfoFont.botColor;
		botColor.a = botAlpha;
		missionInfoFont.botColor = botColor;
		if (!(missionInfoFont.topColor.a < 0.99f))
		{
			CancelInvoke("ShowMissionCupInfo");
		}
	}

	public virtual void ShowMissionRewards() {
		float topAlpha = Mathf.Lerp(missionRewardsFont.topColor.a, 1, Time.deltaTime * 5);
		Color topColor = missionRewardsFont.topColor;
		topColor.a = topAlpha;
		missionRewardsFont.topColor = topColor;
		float botAlpha = Mathf.Lerp(missionRewardsFont.botColor.a, 1, Time.deltaTime * 5);
		Color botColor = missionRewardsFont.botColor;
		botColor.a = botAlpha;
		missionRewardsFont.botColor = botColor;
		if (!(missionRewardsFont.topColor.a < 0.99f))
		{
			CancelInvoke("ShowMissionRewards");
		}
	}

	public virtual void ShowMoney() {
		float topAlpha = Mathf.Lerp(moneyFont.topColor.a, 1, Time.deltaTime * 5);
		Color topColor = moneyFont.topColor;
		topColor.a = topAlpha;
		moneyFont.topColor = topColor;
		float botAlpha = Mathf.Lerp(moneyFont.botColor.a, 1, Time.deltaTime * 5);
		Color botColor = moneyFont.botColor;
		botColor.a = botAlpha;
		moneyFont.botColor = botColor;
		// The background alpha is eased alongside the text, but the stop test reads only the money
		// text, so the background stays wherever it is when the text passes 0.99.
		float bgAlpha = Mathf.Lerp(moneyBG.color.a, 1, Time.deltaTime * 5);
		Color bgColor = moneyBG.color;
		bgColor.a = bgAlpha;
		moneyBG.color = bgColor;
		if (!(moneyFont.topColor.a < 0.99f))
		{
			CancelInvoke("ShowMoney");
		}
	}

	public virtual void ShowButtons() {
		float restartTopAlpha = Mathf.Lerp(restartButtonFont.topColor.a, 1, Time.deltaTime * 5);
		Color restartTopColor = restartButtonFont.topColor;
		restartTopColor.a = restartTopAlpha;
		restartButtonFont.topColor = restartTopColor;
		float restartBotAlpha = Mathf.Lerp(restartButtonFont.botColor.a, 1, Time.deltaTime * 5);
		Color restartBotColor = restartButtonFont.botColor;
		restartBotColor.a = restartBotAlpha;
		restartButtonFont.botColor = restartBotColor;
		float restartAlpha = Mathf.Lerp(restartButton.color.a, 1, Time.deltaTime * 5);
		Color restartColor = restartButton.color;
		restartColor.a = restartAlpha;
		restartButton.color = restartColor;
		float backTopAlpha = Mathf.Lerp(backButtonFont.topColor.a, 1, Time.deltaTime * 5);
		Color backTopColor = backButtonFont.topColor;
		backTopColor.a = backTopAlpha;
		backButtonFont.topColor = backTopColor;
		float backBotAlpha = Mathf.Lerp(backButtonFont.botColor.a, 1, Time.deltaTime * 5);
		Color backBotColor = backButtonFont.botColor;
		backBotColor.a = backBotAlpha;
		backButtonFont.botColor = backBotColor;
		float backAlpha = Mathf.Lerp(backButton.color.a, 1, Time.deltaTime * 5);
		Color backColor = backButton.color;
		backColor.a = backAlpha;
		backButton.color = backColor;
		// All six alphas are eased together, yet only the restart label decides when the repeat
		// stops.
		if (!(restartButtonFont.topColor.a < 0.99f))
		{
			CancelInvoke("ShowButtons");
		}
	}
}
