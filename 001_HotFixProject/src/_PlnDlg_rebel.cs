/*
 * Data holder for a rebel's state, plus an empty _PlnDlg_rebel class.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;




    public class P_Rebel_state
    {
        public int mid;
        public int win_count;
        public int star;

        public int get_first;
        public int get_second;

        /// <summary>
        /// Resets mid, win_count and star only; get_first and get_second keep their values.
        /// </summary>
        public void SetDefault(int _mid)
        {
            mid = _mid;
            win_count = 0;
            star = 0;
        }

    }

    public class _PlnDlg_rebel
    {
        
    }
