/*
 * Shows a local and a world leaderboard as rows drawn in OnGUI from three parallel 51-entry string
 * lists (names, points, ranks). The local tables live in PlayerPrefs under keys built from a
 * prefix, Name and the rank 1..localTop. contrastScore and contrastLayer insert into those tables,
 * and the local tab handlers copy them into the lists. The world tab handlers swap textures and
 * colliders and call monkeyMoney.CGMGetScore; the *Loaded handlers parse reply strings into the
 * same lists. Awake must size the lists and Start must find the child transforms before any
 * handler runs, and m_need_money switches OnGUI between the rows and the nickname text field.
 */
using UnityEngine;
using System.Collections.Generic;


public class ChartsBoard : MonoBehaviour {
	
	/// <summary>
	/// Score and Layer are overwritten with each stored entry that contrastScore and contrastLayer
	/// read, so after a call they hold the last entry compared, not a total.
	/// </summary>
	public int Score { get; set; }
	public int Layer { get; set; }
	public int guankaScore { get; set; }

	/// <summary>
	/// Each H/L pair is applied by the tab handlers: the selected tab gets its L texture and its
	/// collider disabled, so it can't be clicked again, and the other tabs get H with colliders
	/// enabled.
	/// </summary>
	public Texture localBoardH;
	public Texture localBoardL;
	
	public Texture worldBoardH;
	public Texture worldBoardL;
	
	public Texture guankaScoreH;
	public Texture guankaScoreL;
	public Texture wuxianScoreH;
	public Texture wuxianScoreL;
	
	public Texture wuxianLayerH;
	public Texture wuxianLayerL;
		
	public Transform worldBoardGuanKaScore;
	public Transform worldBoardLayer;
	public Transform worldBoardScore;
	public Transform localBoardLayer;
	public Transform localBoardScore;
	public Transform worldBoard;
	public Transform localBoard;
	public Transform local;
	public Transform world;
	public Texture2D Img_createNameBack;
	public Texture2D Img_createNameOK;
	public Texture2D Img_createNameCancel;

	/// <summary>
	/// While true, OnGUI draws the nickname text field instead of the rows. Init and
	/// on_changeNameBT set it, and on_changename and on_cancelname clear it.
	/// </summary>
	static public bool m_need_money = false;
	public Font m_NickNameFont;
	
	public int localTop = 10;
	public int worldTop = 50;
	/// <summary>
	/// Part of every PlayerPrefs key below and never changed here, so all boards share one key set
	/// regardless of the nickname stored under "PlayerName".
	/// </summary>
	private string Name = "Player";
	public string setdataStr = string.Empty;

	public GUIStyle _myStyle = new GUIStyle();	
	/// <summary>
	/// True while a world tab is shown; OnGUI then makes the scroll content 2.6 screen heights
	/// taller.
	/// </summary>
	private bool b_lookWhere  = false;
		
	private int	n_Max;
	
		
	/// <summary>
	/// Parallel lists: the same index is one row. They need at least 51 entries because OnGUI reads
	/// indexes 0..50 and the local loaders write index 10.
	/// </summary>
	private List<string> m_NameStringList  = new List<string>() ;
	private List<string> m_PointStringList = new List<string>() ;
	private List<string> m_IndexStringList = new List<string>() ;

	public GameObject[] list;
	public Transform pos;

	protected static ChartsBoard _singleton = null;
	public static ChartsBoard singleton{get{return _singleton;}}

	/// <summary>
	/// A second instance throws, so singleton keeps the first one.
	/// </summary>
	private void Awake () {
		if(_singleton != null){
			throw new System.Exception();
		}
		_singleton= this;
		
		
		// An unset "PlayerName" gives "Player", so Init sees a non-empty name and hides the
		// nickname panel until the player clears the field.
		MonkeySceneManager.stringToName = PlayerPrefs.GetString("PlayerName") == string.Empty ? "Player" : PlayerPrefs.GetString("PlayerName");
		for(int i = 0; i < 51; i++)
		{
			m_NameStringList.Add("Player");
			m_PointStringList.Add( "0" );
			m_IndexStringList.Add(System.Convert.ToString(i + 1));
		}
	}


	/// <summary>
	/// Start runs UInit before anything uses the tab transforms, and records the starting y of
	/// "lists" as zuidi, the lower bound Update springs back to.
	/// </summary>
	void Start () {
		UInit();
	 	MonkeySceneManager.G_MonkeySceneManager.HideBoardObj();
		listsTrans = transform.Find("lists");
		zuidi = listsTrans.position.y;
	}

	/// <summary>
	/// An empty nickname opens the entry panel. Either way the local score tab is shown.
	/// </summary>
	public void Init(){
		if( MonkeySceneManager.stringToName.Length < 1 ) {
			transform.Find("nikename_ui").gameObject.SetActiveRecursively( true );
			m_need_money = true;
		}else {
			transform.Find("nikename_ui").gameObject.SetActiveRecursively( false );
			m_need_money = false;
		}
		on_localBoard();
	}
	
	public void UInit(){
		worldBoardGuanKaScore = transform.Find ( "phb_shijiekuang/_worldBoardGuanKaScore" );
		worldBoardLayer 	  = transform.Find ( "phb_shijiekuang/_worldBoardLayer" );
		worldBoardScore 	  = transform.Find ( "phb_shijiekuang/_worldBoardScore" );
	
		localBoardLayer 	  = transform.Find ( "phb_bendikuang/_localBoardLayer" );
		localBoardScore 	  = transform.Find ( "phb_bendikuang/_localBoardScore" );
			
		
		
		worldBoard      = transform.Find( "_worldBoard" );
		localBoard		= transform.Find( "_localBoard" );
		world   		= transform.Find( "phb_shijiekuang" );
		local   		= transform.Find( "phb_bendikuang" );
		
	}
	/// <summary>
	/// Inserts playerScore at the first rank it strictly beats and shifts the ranks below down one,
	/// dropping the last. Example with localTop 10 and stored 90,70,50,0…: 60 beats 50 at i=3, so
	/// slots 10..4 take 9..3 and slot 3 becomes 60, giving 90,70,60,50. A tie goes below the stored
	/// entry, and a value of 0 or less is never stored.
	/// </summary>
	public void contrastScore( int playerScore ){
		for(int i = 1;i <= localTop;i++){
			Score = PlayerPrefs.GetInt("Score"+Name+i);
			if(playerScore > Score && i < localTop ){
				
				// Copies run from the bottom upward so each slot is read before it is overwritten.
				for(int j = localTop;j >= (i+1);j--){
				PlayerPrefs.SetInt("Score"+Name+j,PlayerPrefs.GetInt("Score"+Name+(j-1)));
				PlayerPrefs.SetString("S_Name"+Name+j,PlayerPrefs.GetString("S_Name"+Name+(j-1)));
				}
				PlayerPrefs.SetInt("Score"+Name+i,playerScore);
				PlayerPrefs.SetString("S_Name"+Name+i,PlayerPrefs.GetString("PlayerName"));
				break;
				
			}
			else if(playerScore > Score && i == localTop){
				PlayerPrefs.SetInt("Score"+Name+i,playerScore);
				PlayerPrefs.SetString("S_Name"+Name+i,PlayerPrefs.GetString("PlayerName"));
				break;
			}
		}
	}
		
	
	/// <summary>
	/// The same insertion as contrastScore, on the "Layer" and "L_Name" keys.
	/// </summary>
	public void contrastLayer( int playerLayer ){
		for(int i = 1;i <= localTop;i++){
			Layer = PlayerPrefs.GetInt("Layer"+Name+i);
			if(playerLayer > Layer && i < localTop ){
				for(int j = localTop;j >= (i+1);j--){
					PlayerPrefs.SetInt("Layer"+Name+j,PlayerPrefs.GetInt("Layer"+Name+(j-1)));
					PlayerPrefs.SetString("L_Name"+Name+j,PlayerPrefs.GetString("L_Name"+Name+(j-1)));

				}
				PlayerPrefs.SetInt("Layer"+Name+i,playerLayer);
				PlayerPrefs.SetString("L_Name"+Name+i,PlayerPrefs.GetString("PlayerName"));
				break;
				
			}
				else if(playerLayer > Layer && i == localTop){
				PlayerPrefs.SetInt("Layer"+Name+i,playerLayer);
				PlayerPrefs.SetString("L_Name"+Name+i,PlayerPrefs.GetString("PlayerName"));
				break;
			}
		}
		
	}
		
		
	/// <summary>
	/// Copies the ten local score entries into the display lists; a "0" after them ends the list
	/// before whatever an earlier world load left there.
	/// </summary>
	public void LoadLocalBoardScoreInfo()
	{
	 
		n_Max = 10;
		
		for(int i = 1; i <= n_Max; i++)
		{
			m_PointStringList[i-1] = "0";
			m_NameStringList[i-1] = null;
			
			m_IndexStringList[i-1] = "0";
			

			// An empty slot reads 0 and becomes "0", which OnGUI treats as the end of the list, so
			// it also hides every lower rank.
			m_PointStringList[i-1] = ( (PlayerPrefs.GetInt("Score" + Name + i)) == 0 ? "0" : (PlayerPrefs.GetInt("Score" + Name + i)).ToString());
			m_NameStringList[i-1]  = (PlayerPrefs.GetString("S_Name" + Name + i) == string.Empty ? "Player" : PlayerPrefs.GetString("S_Name" + Name +i));
			
			m_IndexStringList[i-1] = i.ToString();
			
		}
		m_PointStringList[n_Max] = "0";
		
	
	}
	
	/// <summary>
	/// The layer counterpart of LoadLocalBoardScoreInfo, reading "Layer" and "L_Name".
	/// </summary>
	void LoadLocalBoardLayerInfo()
	{
		  n_Max = 10;
		  for(int i = 1; i <= n_Max; i++)
		  {
		    m_PointStringList[i-1] = "0";
		    m_NameStringList[i-1] = null;
		
		    m_IndexStringList[i-1] = "0";
		    
		
		    m_PointStringList[i-1] = ( (PlayerPrefs.GetInt("Layer" + Name + i)) == 0 ? "0" : (PlayerPrefs.GetInt("Layer" + Name + i)).ToString() );
		    m_NameStringList[i-1]  = (PlayerPrefs.GetString("L_Name" + Name + i) == string.Empty ? "Player" : PlayerPrefs.GetString("L_Name" + Name + i));
		    
		    m_IndexStringList[i-1] = i.ToString();
		
		  }
		  m_PointStringList[n_Max] = "0";

		
	}
	
	/// <summary>
	/// Switches to the world board with the guanka sub-tab highlighted and requests board "1". The
	/// lists keep the local rows until a reply handler refills them.
	/// </summary>
	void on_worldBoard(){
		
		worldBoard.renderer.material.mainTexture = worldBoardL;
		worldBoard.GetComponent<Collider>().enabled = false;
		
		localBoard.GetComponent<Collider>().enabled = true;
		localBoard.renderer.material.mainTexture = localBoardH;
		
		GO.visible(local,false);
		GO.visible(world,true);
		
		worldBoardGuanKaScore.renderer.material.mainTexture = guankaScoreL;
		worldBoardLayer.renderer.material.mainTexture 		= wuxianLayerH;
		worldBoardScore.renderer.material.mainTexture 		= wuxianScoreH;
		
		b_lookWhere = true;
		
		monkeyMoney.CGMGetScore("1");
		
	}

	
	/// <summary>
	/// Switches to the local board, selects its score sub-tab and loads the local scores.
	/// </summary>
	void on_localBoard(){
		
		localBoard.GetComponent<Collider>().enabled = false;
		localBoard.renderer.material.mainTexture 	= localBoardL;
		
		
		worldBoard.GetComponent<Collider>().enabled = true;
		worldBoard.renderer.material.mainTexture 	= worldBoardH;
		
		GO.visible(local,true);
		GO.visible(world,false);
		
		localBoardScore.renderer.material.mainTexture 	   = wuxianScoreL;
		localBoardLayer.renderer.material.mainTexture 	   = wuxianLayerH;

		LoadLocalBoardScoreInfo();
		
		b_lookWhere = false;
		
		
	}


	
	/// <summary>
	/// Local score sub-tab: highlights it, re-enables the layer tab and reloads the score table.
	/// </summary>
	void on_localBoardScore(){
		
		localBoardScore.renderer.material.mainTexture = wuxianScoreL;
		localBoardScore.GetComponent<Collider>().enabled = false;
		
		localBoardLayer.renderer.material.mainTexture = wuxianLayerH;	
		localBoardLayer.GetComponent<Collider>().enabled = true;
		
		
		LoadLocalBoardScoreInfo();
		
		b_lookWhere = false;
		
		
	}
	
	/// <summary>
	/// Local layer sub-tab: the mirror of on_localBoardScore, loading the layer table.
	/// </summary>
	void on_localBoardLayer(){
		
		localBoardScore.renderer.material.mainTexture = wuxianScoreH;
		localBoardScore.GetComponent<Collider>().enabled = true;
		
		localBoardLayer.renderer.material.mainTexture = wuxianLayerL;	
		localBoardLayer.GetComponent<Collider>().enabled = false;
		
		LoadLocalBoardLayerInfo();
		
		b_lookWhere = false;
		
		
	}
		
	/// <summary>
	/// Shows the cached world guanka board from PlayerPrefs at once, then requests fresh data with
	/// the same "1" argument as on_worldBoard.
	/// </summary>
	void on_worldBoardGuanKaScore(){
		worldBoardGuanKaScore.renderer.material.mainTexture = guankaScoreL;
		worldBoardGuanKaScore.GetComponent<Collider>().enabled = false;
		
		worldBoardLayer.renderer.material.mainTexture = wuxianLayerH;	
		worldBoardLayer.GetComponent<Collider>().enabled = true;
	
		worldBoardScore.renderer.material.mainTexture = wuxianScoreH;
		worldBoardScore.GetComponent<Collider>().enabled = true;
		
		
		
		
#region world board info
		int t_NumRank = 51;
		for(int i = 0; i < t_NumRank; i++){
			m_NameStringList[i] =  PlayerPrefs.GetString("World_GK_Name" + Name + i) ;
			// A missing cached point becomes "0", so OnGUI stops at the first missing rank.
			// Indexes here run 0..50, unlike the 1-based local keys.
			m_PointStringList[i] = (PlayerPrefs.GetString("World_GK_Point" + Name + i).Equals(string.Empty)? "0":(PlayerPrefs.GetString("World_GK_Point" + Name + i))) ;
			m_IndexStringList[i] = PlayerPrefs.GetString("World_GK_Index" + Name +i);
		}
		
		b_lookWhere = true;
#endregion
		monkeyMoney.CGMGetScore("1");
		
	}
	
	
	/// <summary>
	/// Requests board "0". The lists are left as they are until a reply handler replaces them.
	/// </summary>
	void on_worldBoardLayer(){
		
		worldBoardGuanKaScore.renderer.material.mainTexture = guankaScoreH;
		worldBoardGuanKaScore.GetComponent<Collider>().enabled = true;
		
		worldBoardLayer.renderer.material.mainTexture = wuxianLayerL;	
		worldBoardLayer.GetComponent<Collider>().enabled = false;
		
		worldBoardScore.renderer.material.mainTexture = wuxianScoreH;
		worldBoardScore.GetComponent<Collider>().enabled = true;
		
		b_lookWhere = true;
		monkeyMoney.CGMGetScore("0");

	}

	/// <summary>
	/// Requests board "2", with the same tab handling as on_worldBoardLayer.
	/// </summary>
	void on_worldBoardScore(){
		
		worldBoardGuanKaScore.renderer.material.mainTexture = guankaScoreH;
		worldBoardGuanKaScore.GetComponent<Collider>().enabled = true;
		
		worldBoardLayer.renderer.material.mainTexture = wuxianLayerH;	
		worldBoardLayer.GetComponent<Collider>().enabled = true;
		
		worldBoardScore.renderer.material.mainTexture = wuxianScoreL;
		worldBoardScore.GetComponent<Collider>().enabled = false;
		
		b_lookWhere = true;
		monkeyMoney.CGMGetScore("2");

	}

	
	void billBoardIsConnect(string res){
		

		
	}
	
	void WorldBillBoardRegUserRes(string res){
		 
	}
	
	void WorldBillBoardGetName(string res){
	   
	}
	
	void WorldBillBoardSetNameRes(string res){
	    
		
	}

	
	void WorldGetSelfIndex(string res){
		
	}
	
	void UpdateAllPointRes(string res){
	   
	}
	
	void UpdateEndlessPointRes(string res){
		
	}
		
	void UpdateEndlessNumberRes(string res){
	 
	}
	#region log取得榜单信息
	/// <summary>
	/// Reply format is records split by '?', each record fields split by '~': field 1 is the rank,
	/// 2 the points, 3 the nickname. Empty records, such as after a trailing '?', are skipped. Each
	/// reply replaces the whole list, so no row of an earlier one is left.
	/// </summary>
	void WorldBillBoard_AllPointLoaded(string res){
		
		string[] t_szResSplit;
	   	
		t_szResSplit	= res.Split(new char[]{'?'});
		
	
		n_Max = t_szResSplit.Length;	
		// Only points are reset. A rank missing from the reply keeps its old name and rank text,
		// but its "0" point stops OnGUI there.
		for(int i = 0; i < m_PointStringList.Count; i++) m_PointStringList[i] = "0";
		for(int i = 0; i < t_szResSplit.Length; i++) 
		{
      		if(t_szResSplit[i] != string.Empty)
      		{                            
        		
		        // A non-empty record with fewer than four fields throws IndexOutOfRangeException,
		        // and a non-numeric rank or point makes Convert.ToInt32 throw FormatException.
		        string[] t_szResDetial = t_szResSplit[i].Split(new char[]{'~'});
		
		        string strAllWin = t_szResDetial[0];
		        string ranking = t_szResDetial[1];
		        string strPoint = t_szResDetial[2];
				string szTempNickName = t_szResDetial[3];
				
		        // Example: the record "x~5~1200~abc" gives rank 5 and point 1200, filling row
		        // index 4 with abc, 1200 and "5".
		        int n_Rank = System.Convert.ToInt32(ranking);
		
		        int n_Point = System.Convert.ToInt32(strPoint);
				// Only ranks 1..50 are kept, so slot 50 of the lists is never filled from a reply.
				if(n_Rank > 0 && n_Rank < 51){
			        m_NameStringList[n_Rank - 1] = szTempNickName.Length > 0 ? szTempNickName : "Player";
			        // A point of 0 or less is stored as "0", which hides this row and all rows
			        // after it.
			        m_PointStringList[n_Rank - 1] = n_Point > 0 ? strPoint : "0";
			       
			        m_IndexStringList[n_Rank - 1] = ranking;
				}
			}
    	}
		
       
		
	}

	/// <summary>
	/// The same record format and parsing as WorldBillBoard_AllPointLoaded.
	/// </summary>
	void WorldBillBoard_EndListPointLoaded(string res)
	{
	    string[] t_szResSplit	= res.Split(new char[]{'?'});
	
		n_Max = t_szResSplit.Length;
		for(int i = 0; i < m_PointStringList.Count; i++) m_PointStringList[i] = "0";
    
    	for(int i = 0; i < t_szResSplit.Length; i++) 
		{
      		if(t_szResSplit[i].Length != 0)
      		{                            
        
       	 		string[] t_szResDetial = t_szResSplit[i].Split(new char[]{'~'});
        
        		string strAllWin 	= t_szResDetial[0];  
        		string ranking 		= t_szResDetial[1];
        		string strPoint 	= t_szResDetial[2];
				string szNickName 	= t_szResDetial[3];
        
		        int n_Rank 	 = System.Convert.ToInt32(ranking);
		
		        int n_Point  = System.Convert.ToInt32(strPoint);
		
		        if(n_Rank > 0 && n_Rank < 51){
			      
			   		m_NameStringList[n_Rank - 1] = szNickName.Length > 0 ? szNickName : "Player";
			   		m_PointStringList[n_Rank - 1] = n_Point > 0 ? strPoint : "0";
		     	 
		     		m_IndexStringList[n_Rank - 1] = ranking;

				}

     		 }
    	}
  
		
	}
	

   /// <summary>
   /// The same record format and parsing as WorldBillBoard_AllPointLoaded.
   /// </summary>
   private void WorldBillBoard_EndListNumberLoaded(string res)
   {
   
	    string[] t_szResSplit	= res.Split(new char[]{'?'});
	
		n_Max = t_szResSplit.Length;
		for(int i = 0; i < m_PointStringList.Count; i++) m_PointStringList[i] = "0";
	
		for(int i = 0; i < t_szResSplit.Length; i++)
		{
    	  if(t_szResSplit[i].Length != 0)
    	  {                            
        
       		 string[] t_szResDetial = t_szResSplit[i].Split(new char[]{'~'});
        
       		 string strAllWin 	= t_szResDetial[0];
       		 string ranking 	= t_szResDetial[1];
       		 string strPoint 	= t_szResDetial[2];
			 string szNickName 	= t_szResDetial[3];
        
		     int n_Rank 	= System.Convert.ToInt32(ranking);
		
		     int n_Point 	= System.Convert.ToInt32(strPoint);

				if(n_Rank > 0 && n_Rank < 51){
			     
			     	m_NameStringList[n_Rank - 1] = szNickName.Length > 0 ? szNickName : "Player";
		        
		         	m_PointStringList[n_Rank - 1] = n_Point > 0 ? strPoint : "0";
		     	 
		     		m_IndexStringList[n_Rank - 1] = ranking;
				}
     	 }
		}
   }
	#endregion
	
   #region GUI

	void on_changeNameBT(){
		transform.Find("nikename_ui").gameObject.SetActiveRecursively( true );
		m_need_money = true;
	}
	
	void on_changename(){
		// The name is sent only when non-empty, but the panel closes either way. stringToName
		// itself is edited by the TextField in OnGUI.
		if( MonkeySceneManager.stringToName.Length > 0 ) {
			monkeyMoney.CGMChangeNickNameUser( MonkeySceneManager.stringToName );
		}
		
		transform.Find("nikename_ui").gameObject.SetActiveRecursively( false );
		m_need_money = false;
		
	}
	
	void on_cancelname(){
		transform.Find("nikename_ui").gameObject.SetActiveRecursively( false );
		m_need_money = false;
		
	}	
   #endregion

	public float scrollVelocity;
	public float timeTouchPhaseEnded;
	public UnityEngine.Vector2 lastDeltaPos;
	/// <summary>
	/// Shared state: OnGUI passes it to the scroll view, and Update adds touch drag to it.
	/// </summary>
	public Vector2 scrollPosition = Vector2.zero;
	public float inertiaDuration = 0.5f;                 // 惯性滚动持续的时间
	
	/// <summary>
	/// The y bounds of the lists transform. Update drifts it back inside them when no touch is
	/// active.
	/// </summary>
	private float zuigao=80.0f;
	private float zuidi;
	private float y;
	private Transform listsTrans;
	void OnGUI() { 
		// Sizes scale to a 960-pixel reference height. For example, Screen.height 1920 gives
		// standardHeight 2 and fontSize 64.
		float standardHeight = Screen.height / 960.0f;

		int fontSize = Screen.height * 32 / 960;
	    _myStyle.fontSize = fontSize;
		_myStyle.font = m_NickNameFont;
		
		// Constant color...
    	_myStyle.normal.textColor =  new Color(255, 255, 255);

		float tempSize = 0;
		if(b_lookWhere == true){
			tempSize = 2.6f;
		}
	  	// The viewport covers 40% of the screen height. The content is 0.56 screen heights tall,
	  	// or 3.16 when tempSize is 2.6.
	  	scrollPosition = GUI.BeginScrollView( new Rect(Screen.width*0.04f,  Screen.height*0.37f, Screen.width*0.98f, Screen.height*0.4f), scrollPosition, new Rect(0, 0, Screen.width*0.9f, Screen.height*0.56f + Screen.height * tempSize) );		
		//输入自己的nickname 界面
		if( m_need_money ) {
			// The field accepts at most 8 characters.
			MonkeySceneManager.stringToName = GUI.TextField( new Rect( Screen.width*0.5f - 230 * standardHeight, Screen.height * 0.137f + 40f * standardHeight, 300 * standardHeight, 70 * standardHeight ), MonkeySceneManager.stringToName, 8, _myStyle );
		}else {


			for(int i = 0; i < 51;i++){
				if(m_PointStringList[i].Equals("0"))
					break;
				// Row i sits at y = 0.137H − 130s + 53s·i, with name, point and rank columns at x
				// = 0.45W, 0.9W and 1.2W minus 230s.
				GUI.Label( new Rect( Screen.width*0.45f - 230 * standardHeight, Screen.height * 0.137f - 130 * standardHeight +  i * 53 * standardHeight, 300 * standardHeight, 45 * standardHeight ),m_NameStringList[i],_myStyle );
				GUI.Label( new Rect( Screen.width*0.9f - 230 * standardHeight, Screen.height * 0.137f - 130 * standardHeight + i * 53 * standardHeight, 300 * standardHeight, 45 * standardHeight ), m_PointStringList[i], _myStyle );
				GUI.Label( new Rect( Screen.width*1.2f - 230 * standardHeight, Screen.height * 0.137f - 130 * standardHeight + i * 53 * standardHeight, 300 * standardHeight, 45 * standardHeight ),m_IndexStringList[i],_myStyle ); 
			}	
		}

	  GUI.EndScrollView();


	}

	void Update ()
    {
        // A moving touch shifts the lists transform by 0.05 and the scroll offset by 10 per pixel
        // of finger movement. With no touch, the transform drifts back at 10 units per second
        // toward the range zuidi..zuigao.
        if ( Input.touchCount > 0 )
        {
            if ( Input.GetTouch(0).phase == TouchPhase.Moved ) 
            {
           	 	y = Input.GetTouch(0).deltaPosition.y;
            
            	listsTrans.Translate(0,y * 0.05f,0);
            
            	scrollPosition.y += Input.GetTouch(0).deltaPosition.y * 10;
            }
         
        }
        else
        {                             
                if (listsTrans.position.y > zuigao) 
                {		
                   	listsTrans.Translate(0,-10f * Time.deltaTime,0);
                }else if (listsTrans.position.y < zuidi)
                {
                   	listsTrans.Translate(0,10f * Time.deltaTime,0);
                }
        }
    }
}
