/*
 * Fetches election state and reacts only when the step differs from the last one seen. On a change
 * it clears DialogHasOpend and broadcasts ElectionUpdate, first refreshing the player when the new
 * step is Cool. ElectionStep starts at 0, so the first fetch counts as a change unless the step is
 * 0.
 */
using System;
using System.Collections.Generic;

public class ElectionInfo : UniqueModule
{
    public P_Election Election { get; private set; }
    private int ElectionStep;

    public bool DialogHasOpend = false;

    public void Refresh(Action<P_Election> callback = null)
    {
        Rpc.SendWithTouchBlocking<P_Election>("getElectionInfo", null, delegate(P_Election data)
        {
            Election = data;
            // A null list becomes empty so readers can iterate without a null check.
            if (Election.elec_list == null)
            {
                Election.elec_list = new List<P_ElectionRank>();
            }

            if (ElectionStep != Election.step)
            {
                if (Election.step == (int)EElectionStep.Cool)
                {
                    Uinfo.Instance.Player.Refresh(delegate
                    {
                        DialogHasOpend = false;
                        EventCenter.Instance.ElectionUpdate.Broadcast();
                    });
                }
                else
                {
                    DialogHasOpend = false;
                    EventCenter.Instance.ElectionUpdate.Broadcast();
                }
            }
            ElectionStep = Election.step;
            // Runs right away, possibly before the player refresh in the Cool case has finished.
            if (callback != null)
            {
                callback(Election);
            }
        });
    }
}
