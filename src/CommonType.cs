/*
 * Declares the shared enums: system kinds, tower grades, weapon types, element types, weapon
 * search and attack states, and the two ways an enemy is removed.
 */
using UnityEngine;

public enum SystemType
{ 
    Money,
    Build,
    Slow
}

public enum TowerGrade
{
    Normal,
    Dark,
    Light,
    Ice,
    Fire,
    NormalLayser,
    DarkLayser,
    LightLayser,
    IceLayser,
    FireLayser
}

public enum WeaponType
{
    Cannon,
    Laser,
    Slow,
    Buff
}

public enum ElementType
{
    Nomal,
    Fire,
    Ice,
    Light,
    Dark
}

public enum WeaponState
{
	SearchTarget,
	TryAttackCannon,
	TryAttackLaser
}

public enum EnemyDestroyType
{
    kill,
    Arrive,
}
