/*
 * Runs one level's play cycle. StartLevel starts the player and resets the timer. While onPlay is
 * true, Update checks objectives and adds frame time to timerLevel. EndLevel or PlayerCrash stops
 * play and enables the end-game panels.
 */
using UnityEngine;

public class Main : MonoBehaviour {

	public int totalScore = 0;
	public int hiddenScore = 0;
    public int totalCupcake = 0;
	/// <summary>
	/// Counts seconds of play only while onPlay is true; finalTimerLevel keeps its value at
	/// EndLevel.
	/// </summary>
	public float timerLevel =0;
	public float finalTimerLevel=0;
	public bool onPlay = false;
	public bool hasEnded = false;

	public void StartLevel(){
		R.get.player.StartLevel();
		onPlay = true;
		timerLevel = 0;
	}

	void Update(){
		if(onPlay){
			R.get.objManager.CheckObjectives();
			timerLevel +=Time.deltaTime;
		}
	}

	public void EndLevel(){
		// Clearing onPlay first stops Update from checking objectives or advancing the timer after
		// the level ends.
		onPlay=false;
		hasEnded=true;
		finalTimerLevel=timerLevel;
		
		// Each objective is checked once more here because Update stops checking once onPlay is
		// false.
		for (int i = 0; i< R.get.objManager.objectives.Count;i++){
			R.get.objManager.objectives[i].Check();
		}

		R.get.player.EndLevel();
        R.get.menu.ShowEndMenu();

        //EndGame UI
        R.get._endGameUI.UIEndGamePlay("Win");
        R.get._backgroundEndGame.enabled = true;
        R.get._winnerAngeloEndGame.enabled = true;
        R.get._winnerAngeloPosEndGame.enabled = true;
        R.get._typeOfMenuNameEndGame.enabled = true;
        R.get._scorePanelEndGame.enabled = true;
        R.get._cupcakesAndTimePanelEndGame.enabled = true;
        R.get._objectivesPanelEndGame.enabled = true;
        R.get._levelSaveLeaderBoard.UploadScore(R.get.main.hiddenScore);
        R.get._levelSaveLeaderBoard.ChangeBestScore();
    }

    public void PlayerCrash()
    {
        //Sons
        R.get.player.GetComponent<SoundManagerInGame>()._sourceGrind.Stop();
        R.get.player.GetComponent<SoundManagerInGame>()._sourceUpdateScore.Stop();
        R.get.player.GetComponent<SoundManagerInGame>()._sourceGroundRolling.Stop();

        // Unlike EndLevel, this leaves hasEnded false and uploads no score.
        onPlay = false;
        R.get.player.Crash();
        R.get._endGameUI.UIEndGamePlay("Game Over");
        R.get._backgroundEndGame.enabled = true;
        R.get._winnerAngeloEndGame.enabled = true;
        R.get._winnerAngeloPosEndGame.enabled = true;
        R.get._typeOfMenuNameEndGame.enabled = true;
        R.get._scorePanelEndGame.enabled = true;
        R.get._cupcakesAndTimePanelEndGame.enabled = true;
        R.get._objectivesPanelEndGame.enabled = true;
    }

   
}
