/*
 * Enemy state contract: per-frame update, trigger handling, and state changes.
 */
using UnityEngine;

public interface IEnemyState
{
   void UpdateState();
   void OnTriggerEnter(Collider other);
   void ToPatrolState();
   void ToAlertState();
   void ToChaseState();
}
