/*
 * Holds static game state: counters for the current level, the turn and temperature, and the state
 * of a random-play run. Win checks wait one frame on csMain and then end the girl's life as a win
 * or a loss. A random-play run starts with 3 lives at stage 1. Losing lives moves it to Lost, and
 * advancing stages moves it to Won.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class csCurrentLevel : MonoBehaviour
{
    public enum GameTypes { Editor, Random, StandardLevels }
    public enum WinEvents { GetCats, GetGold, KillMonster }

    public enum RPGameStates { None, Playing, Won, Lost }

    //Kills
    public static int _DeadCount_Monster;
    public static int _DeadCount_Cats;
    public static int _DeadCount_Gold;

    //Counts
    public static int _Count_Score;
    public static int _Count_Cats;
    public static int _Count_Gold;
    public static int _Count_Trees;
    public static int _Count_StartMonsters;
    public static int _Count_StartShooters;

    public static bool _bPlaying;
    public static GameTypes _gameType;
    public static int _TurnCount;
    public static int _iTemperature;

    public static int currentLevelNum;

    public static RPGameStates RPGameState;
    public static int lives;
    public static int stage;

    public const int startLives = 3;
    public const int targetStage = 10;


    //===========
    // Events

    public static void CheckWinState(WinEvents winCondition)
    {
        // Because this method is static, the coroutine is hosted on csMain.
        csMain._.StartCoroutine(CoCheckWinState(winCondition));
    }
    public static IEnumerator CoCheckWinState(WinEvents winCondition)
    {
        yield return 0; //Give a frame for blocks to do their thing

        switch (winCondition)
        {
            case WinEvents.KillMonster:
                // The win fires only once the counter is zero or below.
                if (_DeadCount_Monster <= 0) csGirl.LifeOver(csGirl.CauseOfLiveOver.Win);
                break;
            case WinEvents.GetCats:
            case WinEvents.GetGold:

                // Nothing happens while any cats or gold remain. Once none remain, the level is
                // lost if any were counted dead, otherwise it is won.
                if (csBlockManager.GetCount_CatsAndGold() == 0)
                {
                    if (_DeadCount_Cats > 0 || _DeadCount_Gold > 0)
                    {
                        csGirl.LifeOver(csGirl.CauseOfLiveOver.LostGoldCat);
                    }
                    else
                    {
                        csGirl.LifeOver(csGirl.CauseOfLiveOver.Win);
                    }
                }
                break;
        }
    }


    /// <summary>
    /// The tree, start-monster and start-shooter counts are not touched here.
    /// </summary>
    public static void ResetLevelCounters()
    {
        _Count_Score = 0;
        _Count_Cats = 0;
        _Count_Gold = 0;
        _DeadCount_Monster = 0;
        _DeadCount_Cats = 0;
        _DeadCount_Gold = 0;

        _TurnCount = 0;
        _iTemperature = 0;
        // A temperature of 0 fades the light to white and hides the snow.
        csCamera._.ChangeLightColour(_iTemperature);
    }
    public static void ResetRandomPlay()
    {
        Debug.Log("__// New RP game");

        RPGameState = RPGameStates.Playing;

        lives = startLives;
        stage = 1;
    }

    public static void LoseRPLife()
    {
        lives--;
        // Starting from 3 lives, the third loss reaches 0 and sets Lost.
        if (lives <= 0)
        {
            RPGameState = RPGameStates.Lost;
        }
        Debug.Log("__// Lose RP life " + RPGameState);
    }

    public static void QuitRP()
    {
        RPGameState = RPGameStates.None;
    }

    public static void AdvanceRPStage()
    {
        stage++;
        // Starting from stage 1, the ninth advance reaches 10 and sets Won.
        if (stage >= targetStage)
        {
            RPGameState = RPGameStates.Won;
        }
        Debug.Log("__// Advance RP stage " + RPGameState);
    }
}
