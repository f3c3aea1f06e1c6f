/*
 * Connects to the Play Games platform through Unity's Social API and reports achievements from
 * game state held by other components. Start configures and activates the platform and starts
 * sign-in. Update opens the achievements screen when its button is touched, or retries sign-in if
 * the user is not signed in, and then calls AchievementOpen. AchievementOpen runs on every frame,
 * reads Levels, GolfShot, MenuCanvas and StarsRating, and reports each achievement whose condition
 * holds as fully complete.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;

public class Achievements : MonoBehaviour {
    public int a;
    public int b;
    public int c;
    public int log;
    public int gameComplete;

    public TouchDetection AchievementButton;

    public Levels level;
    public GolfShot golfShot;
    public MenuCanvas menuCanvas;
    public StarsRating starsRating;
    public bool achievementStars;

    void Start () {

        // InitializeInstance and Activate must run before the Social calls below, so that Social
        // routes them to the Play Games platform.
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();

        // The sign-in result is not used; later code checks Social.localUser.authenticated
        // instead.
        Social.localUser.Authenticate((bool success) => {
            return;
        });
    }

    void Update () {

        if(AchievementButton.touchStart) {
            if(Social.localUser.authenticated) {
                Social.ShowAchievementsUI();
            }else{
                // A touch while signed out only starts sign-in, so the user must touch again after
                // it succeeds to see the screen.
                Social.localUser.Authenticate((bool success) => {
                    return;
                });
            }
        }

        AchievementOpen();
    }

    public void AchievementOpen()
    {
    // These checks repeat on every frame for as long as their conditions hold. Only one level
    // milestone can match, because level.level holds one value; for example, level 5 with
    // nextLevel set reports the level-5 achievement.
    if (level.level == 1 && level.nextLevel)
        {
            print("Level1");
            // A value of 100.0f reports the achievement as fully unlocked, and the callback
            // ignores the result.
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_LEVEL_1", 100.0f, (bool success) => {
                return;
            });
        }else if (level.level == 5 && level.nextLevel)
        {
           print("Level5");
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_LEVEL_5", 100.0f, (bool success) => {
                return;
            });
        }
        else if (level.level == 10 && level.nextLevel)
        {
            print("Level10");
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_LEVEL_10", 100.0f, (bool success) => {
                return;
            });
        }
        else if (level.level == 15 && level.nextLevel)
        {
            print("Level15");
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_LEVEL_15", 100.0f, (bool success) => {
                return;
            });
        }
        else if (level.level == 20 && level.nextLevel)
        {
            print("Level20");
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_LEVEL_20", 100.0f, (bool success) => {
                return;
            });
        }
        else if (level.level == 21 && level.nextLevel)
        {
            print("Level21");
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_LEVEL_21", 100.0f, (bool success) => {
                return;
            });
        }

        // This fires when numberOfShots is exactly one more than holeInOne; for example, 3 shots
        // and a holeInOne of 2 give 1.
        if (golfShot.numberOfShots - golfShot.holeInOne == 1 && level.nextLevel)
        {
            print("holeinone");
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_HOLE_IN_ONE", 100.0f, (bool success) => {
                return;
            });
        }

        // The below -4 case is tested first, so each value reaches at most one branch: -3 reports
        // only the minus-3 achievement, and 0 or above reports none.
        if(golfShot.numberOfShots < -4 && level.nextLevel)
        {
            print("<-4");
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_UNDER_MINUS_4", 100.0f, (bool success) => {
                return;
            });
        }else if(golfShot.numberOfShots == -4 && level.nextLevel)
        {
            print("-4");
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_MINUS_4", 100.0f, (bool success) => {
                return;
            });
        }else if(golfShot.numberOfShots == -3 && level.nextLevel)
        {
            print("-3");
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_MINUS_3", 100.0f, (bool success) => {
                return;
            });
        }else if(golfShot.numberOfShots == -2 && level.nextLevel)
        {
            print("-2");
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_MINUS_2", 100.0f, (bool success) => {
                return;
            });
        }else if(golfShot.numberOfShots == -1 && level.nextLevel)
        {
            print("-1");
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_MINUS_1", 100.0f, (bool success) => {
                return;
            });
        }

        // gameComplete is public and is never assigned in this class, so something outside it must
        // set it to 1.
        if(gameComplete == 1 && menuCanvas.newGameStartBool)
        {
            print("new game");
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_NEW_GAME", 100.0f, (bool success) => {
                return;
            });
        }

        // Setting achievementStars makes this report go out once, unless the flag is cleared from
        // outside.
        if (starsRating.perfectComplete && !achievementStars)
        {
            print("perfect complete");
            achievementStars = true;
            Social.ReportProgress("YOUR_ACHIEVEMENT_ID_PERFECT_COMPLETE", 100.0f, (bool success) => {
                return;
            });
        }
    }
}
