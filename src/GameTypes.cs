/*
 * Empty behaviour types, so objects can carry these components and be found by them.
 */
using UnityEngine;

public class GameSession : MonoBehaviour {}
public class ShowBroken : MonoBehaviour {}
public class SpriteAnimation : MonoBehaviour {}
public class ReviveCountDown : MonoBehaviour {}
public class ShopItemsCollect : MonoBehaviour {}
