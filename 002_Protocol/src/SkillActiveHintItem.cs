/*
 * Holds a hint sprite whose name can be set, and listens for the game-ready countdown event from
 * Init until the object is destroyed.
 */
using Core;
using UnityEngine;
public class SkillActiveHintItem:MonoBehaviour
{
    public UISprite sprite;

    public void Init()
    {
        EventSystem.GameReadyCountEvent += OnGameReady;
    }

    void OnDestroy()
    {
        EventSystem.GameReadyCountEvent -= OnGameReady;
    }

    void OnGameReady( float time )
    {
    }

    public void SetSprite( string spriteName )
    {
        sprite.spriteName = spriteName;
    }
}
