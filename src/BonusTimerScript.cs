/*
 * Draws a countdown clock during bonus waves and ends the bonus wave when it runs out. StartTime
 * starts a fresh stopwatch and sets the countdown. Each OnGUI pass in a bonus wave pauses or
 * resumes the stopwatch to follow the game state, works out the remaining seconds and draws them.
 * At zero, RestartBonus switches the wave back to normal and raises the isTimesUp flag, which the
 * property can also clear.
 */
using UnityEngine;

public class BonusTimerScript : MonoBehaviour{

    Rect m_timerRect;
    private GameCoreScript m_coreScript;

    private System.Diagnostics.Stopwatch m_stopWatch = new System.Diagnostics.Stopwatch();
    private System.TimeSpan m_timeSpan;
    private int m_seconds;
    private int m_countDownSeconds;
    private string m_elapsedTime;
    private bool m_isPause;
    private bool m_isbonusTime;
    private bool m_isTimesUp;
    private bool m_isHiRes;
    private float m_normRatioX;
    private float m_normRatioY;
    private float m_bufferY;

    private GUIStyle m_robinFilled30Style;
    void Awake(){
        m_coreScript = GameCoreScript.GetInstance();
        // Scale factors from the base layout to the current screen, so the label rect keeps its
        // place at any resolution.
        m_normRatioX = Screen.width/(float)UIConstants.BASE_WIDTH;
        m_normRatioY = Screen.height / (float)UIConstants.BASE_HEIGHT;
        m_bufferY = UIConstants.BUFFER*m_normRatioY;
        m_timerRect = new Rect(210*m_normRatioX,3*m_bufferY,175*m_normRatioX,40*m_normRatioY);
        m_isPause = false;
    }

	// Use this for initialization
	void Start () {
        SetTextStyle();
	}
	
	void OnGUI () {

        if (m_coreScript.waveType == Constants.BONUS)
        {
            // Stopping and restarting the stopwatch keeps paused time out of the countdown;
            // m_isPause makes Start run only once per resume.
            if (m_coreScript.state == Constants.STATE_PAUSED)
            {
                m_isPause = true;
                m_stopWatch.Stop();
            }
            else
            {
                if (m_isPause)
                {
                    m_isPause = false;
                    m_stopWatch.Start();
                }
            }


            m_timeSpan = m_stopWatch.Elapsed;
            // TimeSpan.Seconds is the 0–59 seconds part. For example, a countdown of 30 with
            // 12.345 s elapsed gives 18 and shows "00:18.34", where the hundredths come from
            // 345/10.
            m_seconds = m_countDownSeconds - m_timeSpan.Seconds;
            m_elapsedTime = System.String.Format("{0:00}:{1:00}.{2:00}",
                m_timeSpan.Minutes, m_seconds, m_timeSpan.Milliseconds/10);

            // RestartBonus clears m_isbonusTime, so it runs once; without a new StartTime call the
            // count stays at or below zero and only zeros are shown.
            if ((m_seconds <= 0)&&(m_isbonusTime))
            {
                RestartBonus();
            }
            else if((m_seconds<=0))
            {
                m_elapsedTime = "00:00.00";
            }

            GUI.Label(m_timerRect, m_elapsedTime, m_robinFilled30Style);
        }
	}

    public void StartTime()
    {
        m_stopWatch = System.Diagnostics.Stopwatch.StartNew();
        m_isbonusTime = true;
        m_countDownSeconds = Constants.BONUS_COUNTDOWN;
    }

    public void RestartBonus()
    {
        m_coreScript.waveType = Constants.NORMAL;
        m_elapsedTime = "00:00.00";
        m_countDownSeconds = 0;
        m_seconds = 0;
        m_stopWatch.Stop();
        m_isTimesUp = true;
        m_isbonusTime = false;
    }

    private void SetTextStyle()
    {

        m_robinFilled30Style = UIHelper.NewTextStyle(Color.yellow, UIHelper.MIDLEFT, "ROBINFILLED30_Hi", "ROBINFILLED30_Lo");
    }

    public bool isTimesUp
    {
        get { return m_isTimesUp; }
        set { m_isTimesUp = value; }
    }
}
