/*
 * Copies the inspector-assigned achievement array into a static field so other code can find
 * achievements by ID or by order using linear scans.
 */
using UnityEngine;

public class AchievementsManager : MonoBehaviour
{
public Achievement[] achievementList;
private static Achievement[] achievements;

    // Use this for initialization
void Start()
{
    // Lookups depend on this Start having run first, because the static array stays null until
    // then.
    achievements = achievementList;

}

public static Achievement GetAchievementById (string achievementId)
{
    // The first match wins, so later entries with a duplicate ID or order are never returned; no
    // match gives null.
    for (int i = 0; i < achievements.Length; i++)
    {
        if (achievements[i].achievementId == achievementId)
            return achievements[i];
    }

    return null;
}

public static Achievement GetAchievementByOrder(int order)
{
        for (int i = 0; i < achievements.Length; i++)
        {
            if (achievements[i].order == order)
                return achievements[i];
        }

        return null;
    }

}
