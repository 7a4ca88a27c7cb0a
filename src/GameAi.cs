/*
 * Declares an empty Skill subclass that adds no members of its own.
 */
using UnityEngine;

public class GameAi : Skill
{
    


}
