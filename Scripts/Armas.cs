/*
 * Defines the serializable Armas enum, whose last member TOTAL has value 3, the number of members
 * listed before it.
 */
using UnityEngine;

[System.Serializable]
public enum Armas {VERMELHA,VERDE,SONICA,TOTAL};
