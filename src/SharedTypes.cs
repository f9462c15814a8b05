/*
 * Declares shared enums and DamagePackage, which pairs a damage amount with an owning GameObject.
 */
using UnityEngine;

    public enum AIState { Idle, Patrol, Attacking, TurnPosition };
    public struct DamagePackage
    {
        public int Damage;
        public GameObject Owner;
    }
    public enum NavMode { Third, Cockpit, None }
    public enum TargetBehavior { Static, Moving, Flying }
