/*
 * Coroutine wait that adds Time.deltaTime to a running total on each MoveNext and returns true
 * until the total reaches the given seconds; Reset restarts the count.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 自己实现的yield return new WaitForSeconds()
/// </summary>
public class _WaitForSeconds : IEnumerator   
{
   private float destTime;

   private float waitTime;

   public _WaitForSeconds(float seconds)
   {
       this.destTime = seconds;
       this.waitTime = 0;
   }

   public object Current { get; private set; }

   public bool MoveNext()
   {
       waitTime += Time.deltaTime;

       return waitTime < destTime;
   }

   public void Reset()
   {
       waitTime = 0;
   }
}
