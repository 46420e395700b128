/*
 * Shared enums; each final NUM_ member equals the count of members before it.
 */
using UnityEngine;

public enum DamageElementType {NULL_ELEMENT, NONE, FIRE, ICE, NUM_DAMAGE_ELEMENT_TYPES	}

public enum RegenerationMethod {LINEAR, SMOOTH_START_1, NUM_REGEN_METHODS}
