/*
 * A Unity component that declares minute, first-time and day counters along with their storage key
 * names and event names. As shown, each property getter returns 0 or default(DateTime), each
 * setter ignores its value, and Start, Update and the private helpers have empty bodies.
 */
using UnityEngine;
using System;

namespace LorraVia.Bundles.Internal
{
    public class DORLEDORTime : MonoBehaviour
    {
        private const int MINUTES = 60;
        /// <summary>
        /// TIME_LIMIT works out to 5 * 60 = 300.
        /// </summary>
        private const int TIME_LIMIT = 5 * MINUTES;

        private const string MINUTES_EVENT = "minutes";
        private const string THOUSAND_MINUTES_EVENT = "minutes_thousand";

        private const string COUNT_MINUTE_KEY = "DORLEDOR_COUNT_MINUTE_KEY";
        private int m_countMinutes = 0;
        public int CountMinutes
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        private const string FIRST_DORLEDOR_TIME_KEY = "DORLEDOR_FIRST_TIME_KEY";
        private DateTime m_firstTime;

        /// <summary>
        /// Always reads as default(DateTime), which is DateTime.MinValue, and any assigned value is
        /// dropped.
        /// </summary>
        public DateTime FirstTime
        {
            get
            {
                return default(DateTime);
            }
            set
            {
            }
        }

        private const string COUNT_DAY_KEY = "DORLEDOR_COUNT_DAY_KEY";
        private int m_countDayKey = 0;

        public int CountDayKey
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        void Start()
        {
        }

        /// <summary>
        /// countTime starts at 0f, and no shown method changes it.
        /// </summary>
        float countTime = 0f;
        void Update()
        {
        }

        private void UpdateTime()
        {
        }

        private void LogMinutesEvent()
        {
        }

        private int CheckDay()
        {
            return 0;
        }
    }
}
