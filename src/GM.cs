/*
 * Acts as a scene-wide lookup hub. The static Me() finds the GM instance, and each property finds
 * the first scene object of its type and caches it. A property searches again whenever its cache
 * is null, including after the cached object is destroyed. Callers reach other components through
 * chains such as GM.Me().UC. showScanWin also wires the scan button to open the end-line panel.
 */
using UnityEngine;


public class GM : MonoBehaviour
{
	GameObjectList _GL;
	public GameObjectList GL
	{
		// FindObjectOfType scans the scene, so the result is kept; a null result is not cached,
		// and the search repeats on the next access.
		get
		{
			if (_GL == null)
				_GL = FindObjectOfType(typeof(GameObjectList)) as GameObjectList;
			return _GL;
		}
	}

	Level_02_GameObjectList _L2GL;
	public Level_02_GameObjectList L2GL
	{
		get
		{
			if (_L2GL == null)
				_L2GL = FindObjectOfType(typeof(Level_02_GameObjectList)) as Level_02_GameObjectList;
			return _L2GL;
		}
	}

	UICalling _UC;
	public UICalling UC
	{
		get
		{
			if (_UC == null)
				_UC = FindObjectOfType(typeof(UICalling)) as UICalling;
			return _UC;
		}
	}

    /// <summary>
    /// 显示扫描窗口  扫描按钮
    /// </summary>
    public void showScanWin(bool isShow=true)
    {
        // The button comes from UICalling; with no UICalling, or no button assigned, the method
        // does nothing.
        GameObject showBtn = null;

        if(UC != null)
        {
            showBtn = UC.showWinBtn;
        }

        if(showBtn == null)
        {
            return;
        }

        // Hiding returns before the click handler is set, so any earlier handler stays attached.
        if(!isShow)
        {
            showBtn.SetActive(false);
            return;
        }
        else
        {
            showBtn.SetActive(true);
        }

        // Assigning onClick replaces the previous handler instead of adding one, so repeated calls
        // leave a single listener.
        UIEventListener.Get(showBtn).onClick = delegate(GameObject obj) {
            // The end-line popup opens, and its continue starts the scan; the button hides only
            // when an ARControl exists, otherwise the click leaves it visible.
            if(ST != null)
            {
                // The callback is assigned before show(), so the panel opens with its continue
                // action already set.
                MySington<ScanEndLinePanel>.Instance.continueCallBack = delegate() { ST.BegainEndLineScan(true); };
                MySington<ScanEndLinePanel>.Instance.show();
                showBtn.SetActive(false);
            }
        };

    }



	GameStart _GS;
	public GameStart GS
	{
		get
		{
			if (_GS == null)
				_GS = FindObjectOfType(typeof(GameStart)) as GameStart;
			return _GS;
		}
	}
	Level_02_GameStart _L2GS;
	public Level_02_GameStart L2GS
	{
		get
		{
			if (_L2GS == null)
				_L2GS = FindObjectOfType(typeof(Level_02_GameStart)) as Level_02_GameStart;
			return _L2GS;
		}
	}
	
	CommanGame _CG ;
	public CommanGame CG
	{
		get{
			if(_CG == null)
				_CG = FindObjectOfType(typeof(CommanGame)) as CommanGame;
			return _CG;
		}
	}


	



	private Level_1_wave_control  _LWC;
	public Level_1_wave_control  LWC
	{
		get
		{
			if (_LWC == null)
				_LWC = FindObjectOfType(typeof(Level_1_wave_control)) as Level_1_wave_control;
			return _LWC;
		}
	}



	private Waves_Control _WC;
	public Waves_Control WC
	{
		get
		{
			if (_WC == null)
				_WC = FindObjectOfType(typeof(Waves_Control)) as Waves_Control;
			return _WC;
		}
	}



	private GaMeSceneControl _GSC;
	public GaMeSceneControl GSC
	{
		get
		{
			if (_GSC == null)
				_GSC = FindObjectOfType(typeof(GaMeSceneControl)) as GaMeSceneControl;
			return _GSC;
		}
	}

	private Player _P;
	public Player P
	{
		get
		{
			if (_P == null)
				_P = FindObjectOfType(typeof(Player)) as Player;
			return _P;
		}
	}


	
	private  PlayerManager _PM;
	public  PlayerManager PM
	{
		get
		{
			if (_PM == null)
				_PM = FindObjectOfType(typeof(PlayerManager)) as PlayerManager;
			return _PM;
		}
	}


	private NewPlayerControl _NPC;
	public NewPlayerControl NPC
	{
		get
		{
			if (_NPC == null)
				_NPC = FindObjectOfType(typeof(NewPlayerControl)) as NewPlayerControl;
			return _NPC;
		}
	}
	private Level_02_PlayerControl _L2PC;
	public Level_02_PlayerControl L2PC
	{
		get
		{
			if (_L2PC == null)
				_L2PC = FindObjectOfType(typeof(Level_02_PlayerControl)) as Level_02_PlayerControl;
			return _L2PC;
		}
	}
	private Level_02_PlayerManager _L2PM;
	public Level_02_PlayerManager L2PM
	{
		get
		{
			if (_L2PM == null)
				_L2PM = FindObjectOfType(typeof(Level_02_PlayerManager)) as Level_02_PlayerManager;
			return _L2PM;
		}
	}



	private ARControl _ScanTarget;
	/// <summary>
	/// The ARControl cached here is what the scan button's click handler checks before it opens the
	/// panel.
	/// </summary>
	public ARControl ST
	{
		get
		{
			if (_ScanTarget == null)
				_ScanTarget = FindObjectOfType(typeof(ARControl)) as ARControl;
			return _ScanTarget;
		}
	}




	private static GM _GM;
	/// <summary>
	/// Searches the scene only while nothing is cached and returns null when no GM exists, so
	/// chained calls need one in the scene.
	/// </summary>
	public static GM Me()
	{
		if (_GM == null)
			_GM = FindObjectOfType(typeof(GM)) as GM;

		return _GM;
	}
	
}
