/*
 * Pairs a UserPlayMode with the GameObject that holds its sprite.
 */
using System;
using UnityEngine;
using GarsaVik.GameData;

namespace GarsaVik.Asset
{
    [Serializable]
    public struct UserPlayModeSprite
    {
        public UserPlayMode Mode;
        public GameObject UISpriteGO;
    }
}
