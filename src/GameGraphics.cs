/*
 * Declares a Skill subtype that adds no fields or methods of its own.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameGraphics : Skill
{
}
