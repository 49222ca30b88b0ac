/*
 * Supplies the UI's display text and its per-language images, chosen by a language index saved
 * under the PlayerPrefs key "Language". Callers reach one shared component through the static
 * Instance property. That property finds an active component in the loaded scenes, or creates one
 * on a new GameObject that persists across scene loads. SetText reads the saved index on every
 * call, picks one of eight hard-coded tables by that index, and then picks the entry for the
 * requested LabelID. SetImg uses the same index to choose which child of a Transform to show, so
 * image children must follow the same order as the tables. Nothing is cached, so after the saved
 * index changes, callers must call these methods again to refresh what they show.
 */
using UnityEngine;

/// <summary>
/// Holds no label data in fields. All text lives in literals inside SetText. Adding a language
/// means a new outer case there and a matching child under every Transform passed to SetImg.
/// </summary>
public class LocalizationTool : MonoBehaviour
{
	/// <summary>
	/// Backing field for Instance, set either by Awake or by the lazy lookup in the getter. Unity's
	/// overloaded equality makes a destroyed component compare equal to null, so after the object
	/// is destroyed the getter searches again instead of returning the dead reference.
	/// </summary>
	private static LocalizationTool _Instance;
	
	//Labels ID
	public enum LabelID
	{
		/// <summary>
		/// Members take implicit consecutive values starting at 0 (PLAY is 0, SOUND is 3, CAMERA is
		/// 5). Unity serializes enum fields as their integer values. Inserting a member in the
		/// middle shifts every later number, so a serialized field that held a later label would
		/// then show different text. Appending new members at the end avoids that.
		/// </summary>
		PLAY,
		SETTINGS,
		MUSIC,
		SOUND,
		LANGUAGE, 
		
		/// <summary>
		/// The trailing comments only group members by screen and have no effect on their values.
		/// </summary>
		CAMERA, //Setting
		CONTROL,
		ACCELERATION,
		HOOD,
		TOP,
		CAMERABACK,
		GYRO, //Control
		BUTTON,
		STEERINGWHEEL,
		MANUAL, //Acceleration
		AUTO,
		
		BUY, //Shop
		SPEED,
		HANDLING,
		BRAKE,
		INUSE,
		MAX,
		DOUBLECOINS,
		REMOVEADS,
		
		
		ENDLESSMODE, //Mode Select
		ONEWAY,
		TWOWAY,
		TARGET,
		
		LEVEL,
		GO,
		BACK,
		TOUNLOCK,
		
		PAUSE, 
		SCORE, //Play In game
		DISTANCE,
		NEARPASS,
		HIGHSPEED,
		REVERSEDRIVE,
		
		TOTALCOINS, //Play
		NEARPASSCOMBO,
		HIGHSPEEDCOMBO,
		SPEEDNOPASS,
		REVERSEDRIVECOMBO,
		
		GAMEOVER,
		YES,
		NO,
		
		COINSNOTENOUGH,
		
		LOADING,
		
		/// <summary>
		/// A label added after this one also needs a case in each of the eight language blocks in
		/// SetText. Any block without that case returns an empty string for it.
		/// </summary>
		CHOOSECONTROLTYPE,
	}
	
	/// <summary>
	/// Lazily resolves the shared component. The first access searches with FindObjectOfType. Only
	/// when that finds nothing does it build a new GameObject and add the component. Later accesses
	/// return the stored field until that component is destroyed.
	/// </summary>
	public static LocalizationTool Instance
	{
		get
		{
			if (_Instance == null)
			{
				// FindObjectOfType returns a component only from an active GameObject, so a
				// LocalizationTool on a disabled object is not picked up here. The cast with as
				// yields null rather than throwing if nothing matches.
				_Instance = FindObjectOfType(typeof(LocalizationTool)) as LocalizationTool;
	
				if (_Instance == null)
				{
					// Reached only when no active component exists in the loaded scenes. The
					// created GameObject is named "_LocalizationTool" so it can be recognized in
					// the hierarchy at runtime.
					GameObject container = new GameObject("_LocalizationTool");
					DontDestroyOnLoad(container);
					// AddComponent on an active GameObject runs Awake before returning. Awake
					// already assigns _Instance to this same component, so the assignment here
					// stores the same reference.
					_Instance = container.AddComponent<LocalizationTool>();
				}
			}
			// After the branches above, the result is non-null: either a found component or a
			// newly created one.
			return _Instance;
		}
	}
	
	
	/// <summary>
	/// Runs once when a component in a scene, or one added by the Instance getter, wakes up.
	/// </summary>
	void Awake()
	{
        // Assigned without checking the field first, so if several components wake, the most
        // recently awakened one is what Instance returns from then on.
        _Instance = this;
        // DontDestroyOnLoad only takes effect on a root GameObject. This component must sit on a
        // root object for it to survive scene loads.
        DontDestroyOnLoad( _Instance.gameObject );
	}
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	/// <summary>
	/// Returns the display text for id in the saved language. The outer switch picks a table by the
	/// saved index, and the inner switch picks the literal by id. For example, with 2 saved,
	/// SetText(LabelID.PLAY) enters case 2 and returns "JOUER". Despite the name, it assigns
	/// nothing itself; callers put the returned string on their own UI element.
	/// </summary>
	public string SetText(LabelID id)
	{
		// Starting from string.Empty means that an index outside 0 to 7, or an id with no case in
		// the chosen block, returns an empty string rather than null.
		string labelText = string.Empty;
		
		// GetInt returns 0 when the key has never been saved, so a fresh install reads the case 0
		// table. The value is read on each call, so a newly saved index takes effect on the next
		// call without any reset.
		switch (PlayerPrefs.GetInt("Language"))
		{
		// Index 0: Simplified Chinese text. This is also the default table before any language has
		// been saved.
		case 0:
			// Case order inside a block does not affect the result, because the switch matches by
			// value. A duplicate LabelID case within one block would not compile.
			switch (id)
			{
			case LabelID.PLAY:
				labelText = "开始";
				break;
			case LabelID.SETTINGS:
				labelText = "设置";
				break;
			case LabelID.MUSIC:
				labelText = "音乐";
				break;
			case LabelID.SOUND:
				labelText = "音效";
				break;
			case LabelID.LANGUAGE:
				labelText = "语言";
				break;
				
			case LabelID.CAMERA:
				labelText = "视角";
				break;
			case LabelID.CONTROL:
				labelText = "操控";
				break;
			case LabelID.ACCELERATION:
				labelText = "加速";
				break;
			case LabelID.HOOD:
				labelText = "车内";
				break;
			case LabelID.TOP:
				labelText = "车顶";
				break;
			case LabelID.CAMERABACK:
				labelText = "车后";
				break;
			case LabelID.GYRO:
				labelText = "重力感应";
				break;
			case LabelID.BUTTON:
				labelText = "按钮";
				break;
			case LabelID.STEERINGWHEEL:
				labelText = "方向盘";
				break;
			case LabelID.MANUAL:
				labelText = "手动";
				break;
			case LabelID.AUTO:
				labelText = "自动";
				break;
				
			case LabelID.BUY:
				labelText = "购买";
				break;
			case LabelID.SPEED:
				labelText = "速度";
				break;
			case LabelID.HANDLING:
				labelText = "操控";
				break;
			case LabelID.BRAKE:
				labelText = "刹车";
				break;
			case LabelID.INUSE:
				labelText = "使用中";
				break;
			case LabelID.MAX:
				labelText = "满级";
				break;
			case LabelID.DOUBLECOINS:
				labelText = "双倍金币";
				break;
			case LabelID.REMOVEADS:
				labelText = "移除广告";
				break;
			case LabelID.ENDLESSMODE:
				labelText = "无尽模式";
				break;

			case LabelID.ONEWAY:
				labelText = "单向";
				break;
			case LabelID.TWOWAY:
				labelText = "双向";
				break;
			case LabelID.TARGET:
				labelText = "目标";
				break;
				
			case LabelID.LEVEL:
				labelText = "关卡";
				break;
				
			// GO and PLAY are separate cases that hold the same literal here. Editing one leaves
			// the other unchanged.
			case LabelID.GO:
				labelText = "开始";
				break;
			case LabelID.BACK:
				labelText = "返回";
				break;
			case LabelID.TOUNLOCK:
				labelText = "解锁";
				break;

			case LabelID.PAUSE:
				labelText = "暂停";
				break;
			case LabelID.SCORE:
				labelText = "分数";
				break;
			case LabelID.DISTANCE:
				labelText = "距离";
				break;
			case LabelID.NEARPASS:
				labelText = "擦车";
				break;
			case LabelID.HIGHSPEED:
				labelText = "高速行驶";
				break;
			case LabelID.REVERSEDRIVE:
				labelText = "逆向行驶";
				break;
				
			case LabelID.TOTALCOINS:
				labelText = "总金币";
				break;
			case LabelID.NEARPASSCOMBO:
				labelText = "擦车连击";
				break;
			case LabelID.HIGHSPEEDCOMBO:
				labelText = "连续高速行驶";
				break;
			case LabelID.SPEEDNOPASS:
				labelText = "高速无擦车";
				break;
			case LabelID.REVERSEDRIVECOMBO:
				labelText = "连续逆向行驶";
				break;
				
			case LabelID.GAMEOVER:
				labelText = "游戏结束";
				break;
			case LabelID.YES:
				labelText = "是";
				break;
			case LabelID.NO:
				labelText = "否";
				break;
				
			// A full sentence rather than a short label, unlike the other entries in each table.
			case LabelID.COINSNOTENOUGH:
				labelText = "金币不足，努力参加比赛获取吧~";
				break;
				
			case LabelID.LOADING:
				labelText = "读取中......";
				break;
				
			case LabelID.CHOOSECONTROLTYPE:
				labelText = "选择操控方式";
				break;
			}
			// Each outer case ends in break because C# forbids falling through into the next
			// language block. Removing it is a compile error, not a silent fallthrough.
			break;
			
		// Index 1: Korean text, with the same set of LabelID cases laid out in the same order as
		// case 0.
		case 1:
			switch (id)
			{
			case LabelID.PLAY:
				labelText = "놉니다";
				break;
			case LabelID.SETTINGS:
				labelText = "설정";
				break;
			case LabelID.MUSIC:
				labelText = "음악";
				break;
			case LabelID.SOUND:
				labelText = "소리";
				break;
			case LabelID.LANGUAGE:
				labelText = "언어";
				break;
				
			case LabelID.CAMERA:
				labelText = "카메라";
				break;
			case LabelID.CONTROL:
				labelText = "제어";
				break;
			case LabelID.ACCELERATION:
				labelText = "가속도";
				break;
			case LabelID.HOOD:
				labelText = "후드";
				break;
			case LabelID.TOP:
				labelText = "상단";
				break;
			case LabelID.CAMERABACK:
				labelText = "뒤로";
				break;
			case LabelID.GYRO:
				labelText = "자이로";
				break;
			case LabelID.BUTTON:
				labelText = "단추";
				break;
			case LabelID.STEERINGWHEEL:
				labelText = "운전대";
				break;
			case LabelID.MANUAL:
				labelText = "설명서";
				break;
			case LabelID.AUTO:
				labelText = "자동";
				break;
				
			case LabelID.BUY:
				labelText = "구매";
				break;
			case LabelID.SPEED:
				labelText = "속도";
				break;
			case LabelID.HANDLING:
				labelText = "조작";
				break;
			case LabelID.BRAKE:
				labelText = "제동";
				break;
			case LabelID.INUSE:
				labelText = "사용중";
				break;
			case LabelID.MAX:
				labelText = "최대";
				break;
			case LabelID.DOUBLECOINS:
				labelText = "이중 동전 적립";
				break;
			case LabelID.REMOVEADS:
				labelText = "없애다 ADS";
				break;
			case LabelID.ENDLESSMODE:
				labelText = "무한 모드";
				break;

			case LabelID.ONEWAY:
				labelText = "일방 통행";
				break;
			case LabelID.TWOWAY:
				labelText = "양방향";
				break;
			case LabelID.TARGET:
				labelText = "목표";
				break;
				
			case LabelID.LEVEL:
				labelText = "레벨";
				break;
				
			case LabelID.GO:
				labelText = "갑니다";
				break;
			case LabelID.BACK:
				labelText = "백";
				break;
			case LabelID.TOUNLOCK:
				labelText = "잠금 해제";
				break;

			case LabelID.PAUSE:
				labelText = "포즈";
				break;
			case LabelID.SCORE:
				labelText = "점수";
				break;
			case LabelID.DISTANCE:
				labelText = "거리";
				break;
			case LabelID.NEARPASS:
				labelText = "근방 통과";
				break;
			case LabelID.HIGHSPEED:
				labelText = "고속";
				break;
			case LabelID.REVERSEDRIVE:
				labelText = "역행";
				break;
				
			case LabelID.TOTALCOINS:
				labelText = "총 동전";
				break;
			case LabelID.NEARPASSCOMBO:
				labelText = "근방 통과 콤보";
				break;
			case LabelID.HIGHSPEEDCOMBO:
				labelText = "빠른 콤보";
				break;
			case LabelID.SPEEDNOPASS:
				labelText = "고속 무 근방 통과";
				break;
			case LabelID.REVERSEDRIVECOMBO:
				labelText = "역행 콤보";
				break;
				
			case LabelID.GAMEOVER:
				labelText = "경기 위에";
				break;
			case LabelID.YES:
				labelText = "네";
				break;
			case LabelID.NO:
				labelText = "아니";
				break;
				
			case LabelID.COINSNOTENOUGH:
				labelText = "동전 충분히 일부를 구입에 갈 수 있습니까?";
				break;
				
			case LabelID.LOADING:
				labelText = "짐싣기...";
				break;
				
			case LabelID.CHOOSECONTROLTYPE:
				labelText = "제어 유형을 선택";
				break;
			}
			break;
			
		// Index 2: French text, mostly in upper case.
		case 2:
			switch (id)
			{
			case LabelID.PLAY:
				labelText = "JOUER";
				break;
			case LabelID.SETTINGS:
				labelText = "PARAMÈTRES";
				break;
			case LabelID.MUSIC:
				labelText = "MUSIQUE";
				break;
			case LabelID.SOUND:
				labelText = "SON";
				break;
			case LabelID.LANGUAGE:
				labelText = "LANGUE";
				break;

			case LabelID.CAMERA:
				labelText = "CAMÉRA";
				break;
			case LabelID.CONTROL:
				labelText = "CONTRÔLE";
				break;
			case LabelID.ACCELERATION:
				labelText = "ACCÉLÉRATION";
				break;
			case LabelID.HOOD:
				labelText = "CAPUCHE";
				break;
			case LabelID.TOP:
				labelText = "SOMMET";
				break;
			case LabelID.CAMERABACK:
				labelText = "ARRIÈRE";
				break;
			case LabelID.GYRO:
				labelText = "GYRO";
				break;
			case LabelID.BUTTON:
				labelText = "BOUTON";
				break;
			case LabelID.STEERINGWHEEL:
				labelText = "VOLANT";
				break;
			case LabelID.MANUAL:
				labelText = "MANUEL";
				break;
			case LabelID.AUTO:
				labelText = "AUTO";
				break;
			
			case LabelID.BUY:
				labelText = "ACHETER";
				break;
			case LabelID.SPEED:
				labelText = "VITESSE";
				break;
			case LabelID.HANDLING:
				labelText = "MANIPULATION";
				break;
			case LabelID.BRAKE:
				labelText = "FREIN";
				break;
			case LabelID.INUSE:
				labelText = "EN SERVICE";
				break;
			case LabelID.MAX:
				labelText = "MAX";
				break;
			case LabelID.DOUBLECOINS:
				labelText = "Gagnez des pièces DOUBLE";
				break;
			case LabelID.REMOVEADS:
				labelText = "SUPPRIMER ADS";
				break;
			case LabelID.ENDLESSMODE:
				labelText = "SANS FIN MODE";
				break;

			case LabelID.ONEWAY:
				labelText = "UNE FAÇON";
				break;
			case LabelID.TWOWAY:
				labelText = "DEUX FAÇON";
				break;
			case LabelID.TARGET:
				labelText = "CIBLE";
				break;
			
			case LabelID.LEVEL:
				labelText = "NIVEAU";
				break;
				
			case LabelID.GO:
				labelText = "ALLER";
				break;
			case LabelID.BACK:
				// BACK and CAMERABACK are separate literals that happen to hold the same text.
				// Each must be edited on its own.
				labelText = "ARRIÈRE";
				break;
			case LabelID.TOUNLOCK:
				labelText = "OUVRIR";
				break;
				
			case LabelID.PAUSE:
				labelText = "PAUSE";
				break;
			case LabelID.SCORE:
				labelText = "BUT";
				break;
			case LabelID.DISTANCE:
				labelText = "DISTANCE";
				break;
			case LabelID.NEARPASS:
				labelText = "PROCHE PASSER";
				break;
			case LabelID.HIGHSPEED:
				labelText = "HAUTE VITESSE";
				break;
			case LabelID.REVERSEDRIVE:
				labelText = "INVERSER CONDUIRE";
				break;
			
			case LabelID.TOTALCOINS:
				labelText = "TOTAL PIÈCES";
				break;
			case LabelID.NEARPASSCOMBO:
				labelText = "PROCHE PASSER COMBO";
				break;
			case LabelID.HIGHSPEEDCOMBO:
				labelText = "HAUTE VITESSE COMBO";
				break;
			case LabelID.SPEEDNOPASS:
				labelText = "VITESSE NON PASSER";
				break;
			case LabelID.REVERSEDRIVECOMBO:
				labelText = "INVERSER CONDUIRE COMBO";
				break;
			
			case LabelID.GAMEOVER:
				labelText = "FIN DU JEU";
				break;
			case LabelID.YES:
				labelText = "OUI";
				break;
			case LabelID.NO:
				labelText = "NON";
				break;
				
			case LabelID.COINSNOTENOUGH:
				labelText = "MONNAIES ne suffit pas, allez acheter quelques-uns?";
				break;
				
			case LabelID.LOADING:
				labelText = "CHARGEMENT...";
				break;
				
			case LabelID.CHOOSECONTROLTYPE:
				labelText = "CHOISIR TYPE DE COMMANDE";
				break;
			}
			// Closes the French block; control then leaves the outer switch and goes straight to
			// the return.
			break;	
		
		// Index 3: German text.
		case 3:
			switch (id)
			{
			case LabelID.PLAY:
				labelText = "SPIELEN";
				break;
			case LabelID.SETTINGS:
				labelText = "EINSTELLUNGEN";
				break;
			case LabelID.MUSIC:
				labelText = "MUSIK";
				break;
			case LabelID.SOUND:
				labelText = "KLINGEN";
				break;
			case LabelID.LANGUAGE:
				labelText = "SPRACHE";
				break;

			case LabelID.CAMERA:
				labelText = "KAMERA";
				break;
			case LabelID.CONTROL:
				labelText = "KONTROLLE";
				break;
			case LabelID.ACCELERATION:
				labelText = "BESCHLEUNIGUNGS";
				break;
			case LabelID.HOOD:
				labelText = "HAUBE";
				break;
			case LabelID.TOP:
				labelText = "TOP";
				break;
			case LabelID.CAMERABACK:
				labelText = "ZURÜCK";
				break;
			case LabelID.GYRO:
				labelText = "GYRO";
				break;
			case LabelID.BUTTON:
				labelText = "TASTE";
				break;
			case LabelID.STEERINGWHEEL:
				labelText = "LENKRAD";
				break;
			case LabelID.MANUAL:
				labelText = "HANDBUCH";
				break;
			case LabelID.AUTO:
				labelText = "AUTO";
				break;
			
			case LabelID.BUY:
				labelText = "KAUFEN";
				break;
			case LabelID.SPEED:
				labelText = "SPEED";
				break;
			case LabelID.HANDLING:
				labelText = "HANDHABUNG";
				break;
			case LabelID.BRAKE:
				labelText = "BREMSE";
				break;
			case LabelID.INUSE:
				labelText = "IN BENUTZUNG";
				break;
			case LabelID.MAX:
				labelText = "MAX";
				break;
			case LabelID.DOUBLECOINS:
				labelText = "SAMMELN SIE DOPPELTE MÜNZEN";
				break;
			case LabelID.REMOVEADS:
				labelText = "ENTFERNEN ADS";
				break;
			case LabelID.ENDLESSMODE:
				labelText = "ENDLOS MODUS";
				break;

			case LabelID.ONEWAY:
				labelText = "EINER WEG";
				break;
			case LabelID.TWOWAY:
				labelText = "ZWEI WEG";
				break;
			case LabelID.TARGET:
				labelText = "ZIEL";
				break;
			
			case LabelID.LEVEL:
				labelText = "EBENE";
				break;
				
			case LabelID.GO:
				labelText = "GEHEN";
				break;
			case LabelID.BACK:
				labelText = "ZURÜCK";
				break;
			case LabelID.TOUNLOCK:
				labelText = "ENTRIEGELN";
				break;
				
			case LabelID.PAUSE:
				labelText = "PAUSE";
				break;
			case LabelID.SCORE:
				labelText = "ERGEBNIS";
				break;
			case LabelID.DISTANCE:
				labelText = "ENTFERNUNG";
				break;
			case LabelID.NEARPASS:
				labelText = "NAH PASSIEREN";
				break;
			case LabelID.HIGHSPEED:
				labelText = "HOCH SPEED";
				break;
			case LabelID.REVERSEDRIVE:
				labelText = "UMKEHREN FAHRT";
				break;
			
			case LabelID.TOTALCOINS:
				labelText = "GESAMT MÜNZEN";
				break;
			case LabelID.NEARPASSCOMBO:
				labelText = "NAH PASSIEREN COMBO";
				break;
			case LabelID.HIGHSPEEDCOMBO:
				labelText = "HOCH SPEED COMBO";
				break;
			case LabelID.SPEEDNOPASS:
				labelText = "SPEED NEIN PASSIEREN";
				break;
			case LabelID.REVERSEDRIVECOMBO:
				labelText = "UMKEHREN FAHRT COMBO";
				break;
			
			case LabelID.GAMEOVER:
				labelText = "SPIEL IST AUS";
				break;
			case LabelID.YES:
				labelText = "JA";
				break;
			case LabelID.NO:
				labelText = "NEIN";
				break;
				
			case LabelID.COINSNOTENOUGH:
				labelText = "MÜNZEN nicht genug ist, gehen, um einige KAUFEN?";
				break;
				
			case LabelID.LOADING:
				labelText = "BELADUNG...";
				break;
				
			case LabelID.CHOOSECONTROLTYPE:
				labelText = "WÄHLEN KONTROLLE TYP";
				break;
			}
			break;
			
		// Index 4: Spanish text.
		case 4:
			switch (id)
			{
			case LabelID.PLAY:
				labelText = "JUGAR";
				break;
			case LabelID.SETTINGS:
				labelText = "AJUSTES";
				break;
			case LabelID.MUSIC:
				labelText = "MÚSICA";
				break;
			case LabelID.SOUND:
				labelText = "SONIDO";
				break;
			case LabelID.LANGUAGE:
				labelText = "IDIOMA";
				break;

			case LabelID.CAMERA:
				labelText = "CÁMARA";
				break;
			case LabelID.CONTROL:
				labelText = "CONTROL";
				break;
			case LabelID.ACCELERATION:
				labelText = "ACELERACIÓN";
				break;
			case LabelID.HOOD:
				labelText = "CAPUCHA";
				break;
			case LabelID.TOP:
				labelText = "CIMA";
				break;
			case LabelID.CAMERABACK:
				labelText = "ESPALDA";
				break;
			case LabelID.GYRO:
				labelText = "GYRO";
				break;
			case LabelID.BUTTON:
				labelText = "BOTÓN";
				break;
			case LabelID.STEERINGWHEEL:
				labelText = "VOLANTE";
				break;
			case LabelID.MANUAL:
				labelText = "MANUAL";
				break;
			case LabelID.AUTO:
				labelText = "AUTO";
				break;
			
			case LabelID.BUY:
				labelText = "COMPRAR";
				break;
			case LabelID.SPEED:
				labelText = "VELOCIDAD";
				break;
			case LabelID.HANDLING:
				labelText = "MANIPULACIÓN";
				break;
			case LabelID.BRAKE:
				labelText = "FRENO";
				break;
			case LabelID.INUSE:
				labelText = "EN USO";
				break;
			case LabelID.MAX:
				labelText = "MAX";
				break;
			case LabelID.DOUBLECOINS:
				labelText = "GANAR MONEDAS DOBLE";
				break;
			case LabelID.REMOVEADS:
				labelText = "RETIRE ADS";
				break;
			case LabelID.ENDLESSMODE:
				labelText = "SIN FIN MODO";
				break;

			case LabelID.ONEWAY:
				labelText = "UNO CAMINO";
				break;
			case LabelID.TWOWAY:
				labelText = "DOS CAMINO";
				break;
			case LabelID.TARGET:
				labelText = "OBJETIVO";
				break;
			
			case LabelID.LEVEL:
				labelText = "NIVEL";
				break;
				
			case LabelID.GO:
				labelText = "IR";
				break;
			case LabelID.BACK:
				labelText = "ESPALDA";
				break;
			case LabelID.TOUNLOCK:
				labelText = "DESBLOQUEE";
				break;
			
			case LabelID.PAUSE:
				labelText = "PAUSA";
				break;
			case LabelID.SCORE:
				labelText = "PUNTUACIÓN";
				break;
			case LabelID.DISTANCE:
				labelText = "DISTANCIA";
				break;
			case LabelID.NEARPASS:
				labelText = "CERCA PASAR";
				break;
			case LabelID.HIGHSPEED:
				labelText = "ALTO VELOCIDAD";
				break;
			case LabelID.REVERSEDRIVE:
				labelText = "INVERSO CONDUCIR";
				break;
			
			case LabelID.TOTALCOINS:
				labelText = "TOTAL MONEDAS";
				break;
			case LabelID.NEARPASSCOMBO:
				labelText = "CERCA PASAR COMBO";
				break;
			case LabelID.HIGHSPEEDCOMBO:
				labelText = "ALTO VELOCIDAD COMBO";
				break;
			case LabelID.SPEEDNOPASS:
				labelText = "VELOCIDAD NO PASAR";
				break;
			case LabelID.REVERSEDRIVECOMBO:
				labelText = "INVERSO CONDUCIR COMBO";
				break;
			
			case LabelID.GAMEOVER:
				labelText = "FIN DEL JUEGO";
				break;
			case LabelID.YES:
				labelText = "SÍ";
				break;
			case LabelID.NO:
				labelText = "NO";
				break;
				
			case LabelID.COINSNOTENOUGH:
				labelText = "MONEDAS no es suficiente, IR A COMPRAR UN POCO?";
				break;
				
			case LabelID.LOADING:
				labelText = "CARGANDO...";
				break;
				
			case LabelID.CHOOSECONTROLTYPE:
				labelText = "ELEGIR TIPO DE CONTROL";
				break;
			}
			break;	
		
		// Index 5: Portuguese text.
		case 5:
			switch (id)
			{
			case LabelID.PLAY:
				labelText = "JOGAR";
				break;
			case LabelID.SETTINGS:
				labelText = "DEFINIÇÕES";
				break;
			case LabelID.MUSIC:
				labelText = "MÚSICA";
				break;
			case LabelID.SOUND:
				labelText = "SOM";
				break;
			case LabelID.LANGUAGE:
				labelText = "IDIOMA";
				break;

			case LabelID.CAMERA:
				labelText = "CAMERA";
				break;
			case LabelID.CONTROL:
				labelText = "CONTROLE";
				break;
			case LabelID.ACCELERATION:
				labelText = "ACELERAÇÃO";
				break;
			case LabelID.HOOD:
				labelText = "CAPUZ";
				break;
			case LabelID.TOP:
				labelText = "TOPO";
				break;
			case LabelID.CAMERABACK:
				labelText = "COSTAS";
				break;	
			case LabelID.GYRO:
				labelText = "GYRO";
				break;
			case LabelID.BUTTON:
				labelText = "BOTÃO";
				break;
			case LabelID.STEERINGWHEEL:
				labelText = "VOLANTE";
				break;
			case LabelID.MANUAL:
				labelText = "MANUAL";
				break;
			case LabelID.AUTO:
				labelText = "AUTO";
				break;
			
			case LabelID.BUY:
				labelText = "COMPRE";
				break;
			case LabelID.SPEED:
				labelText = "VELOCIDADE";
				break;
			case LabelID.HANDLING:
				labelText = "MANIPULAÇÃO";
				break;
			case LabelID.BRAKE:
				labelText = "FREIO";
				break;
			case LabelID.INUSE:
				labelText = "EM USO";
				break;
			case LabelID.MAX:
				labelText = "MAX";
				break;
			case LabelID.DOUBLECOINS:
				labelText = "GANHAR MOEDAS DUPLOS";
				break;
			case LabelID.REMOVEADS:
				labelText = "REMOVER ADS";
				break;
			case LabelID.ENDLESSMODE:
				labelText = "SEM FIM MODO";
				break;

			case LabelID.ONEWAY:
				labelText = "SE CAMINHO";
				break;
			case LabelID.TWOWAY:
				labelText = "DOIS CAMINHO";
				break;
			case LabelID.TARGET:
				labelText = "ALVO";
				break;
			
			case LabelID.LEVEL:
				labelText = "NÍVEL";
				break;
				
			case LabelID.GO:
				labelText = "IR";
				break;
			case LabelID.BACK:
				labelText = "COSTAS";
				break;
			case LabelID.TOUNLOCK:
				labelText = "DESBLOQUEAR";
				break;
			
			case LabelID.PAUSE:
				labelText = "PAUSA";
				break;
			case LabelID.SCORE:
				labelText = "PONTO";
				break;
			case LabelID.DISTANCE:
				labelText = "DISTÂNCIA";
				break;
			case LabelID.NEARPASS:
				labelText = "PERTO PASSAR";
				break;
			case LabelID.HIGHSPEED:
				labelText = "ALTO VELOCIDADE";
				break;
			case LabelID.REVERSEDRIVE:
				labelText = "REVERSO DIRIGIR";
				break;
			
			case LabelID.TOTALCOINS:
				labelText = "TOTAL MOEDAS";
				break;
			case LabelID.NEARPASSCOMBO:
				labelText = "PERTO PASSAR COMBO";
				break;
			case LabelID.HIGHSPEEDCOMBO:
				labelText = "ALTO VELOCIDADE COMBO";
				break;
			case LabelID.SPEEDNOPASS:
				labelText = "VELOCIDADE NÃO PASSAR";
				break;
			case LabelID.REVERSEDRIVECOMBO:
				labelText = "REVERSO DIRIGIR COMBO";
				break;
			
			case LabelID.GAMEOVER:
				labelText = "FIM DE JOGO";
				break;
			case LabelID.YES:
				labelText = "SIM";
				break;
			case LabelID.NO:
				labelText = "NÃO";
				break;
				
			case LabelID.COINSNOTENOUGH:
				labelText = "MOEDAS não é suficiente, GO para comprar alguns?";
				break;
				
			case LabelID.LOADING:
				labelText = "CARREGANDO...";
				break;
				
			case LabelID.CHOOSECONTROLTYPE:
				labelText = "ESCOLHA DE CONTROLO TIPO";
				break;
			}
			break;
			
		// Index 6: Traditional Chinese text, following case 0 entry for entry in its own script.
		case 6:
			switch (id)
			{
			case LabelID.PLAY:
				labelText = "遊玩";
				break;
			case LabelID.SETTINGS:
				labelText = "設置";
				break;
			case LabelID.MUSIC:
				labelText = "音樂";
				break;
			case LabelID.SOUND:
				labelText = "聲音";
				break;
			case LabelID.LANGUAGE:
				labelText = "語言";
				break;
				
			case LabelID.CAMERA:
				labelText = "相機";
				break;
			case LabelID.CONTROL:
				labelText = "控制";
				break;
			case LabelID.ACCELERATION:
				labelText = "加速";
				break;
			case LabelID.HOOD:
				labelText = "車內";
				break;
			case LabelID.TOP:
				labelText = "俯視";
				break;
			case LabelID.CAMERABACK:
				labelText = "車後";
				break;
			case LabelID.GYRO:
				labelText = "陀螺儀";
				break;
			case LabelID.BUTTON:
				labelText = "按鍵";
				break;
			case LabelID.STEERINGWHEEL:
				labelText = "方向盤";
				break;
			case LabelID.MANUAL:
				labelText = "手動";
				break;
			case LabelID.AUTO:
				labelText = "自動";
				break;
				
			case LabelID.BUY:
				labelText = "購買";
				break;
			case LabelID.SPEED:
				labelText = "速度";
				break;
			case LabelID.HANDLING:
				labelText = "操控";
				break;
			case LabelID.BRAKE:
				labelText = "剎車";
				break;
			case LabelID.INUSE:
				labelText = "使用中";
				break;
			case LabelID.MAX:
				labelText = "最大";
				break;
			case LabelID.DOUBLECOINS:
				labelText = "獲得雙倍金幣";
				break;
			case LabelID.REMOVEADS:
				labelText = "刪除廣告";
				break;
			case LabelID.ENDLESSMODE:
				labelText = "無盡模式";
				break;
				
			case LabelID.ONEWAY:
				labelText = "單程";
				break;
			case LabelID.TWOWAY:
				labelText = "雙向";
				break;
			case LabelID.TARGET:
				labelText = "目標";
				break;
				
			case LabelID.LEVEL:
				labelText = "級別";
				break;
				
			case LabelID.GO:
				labelText = "前往";
				break;
			case LabelID.BACK:
				labelText = "向後";
				break;
			case LabelID.TOUNLOCK:
				labelText = "解鎖";
				break;
				
			case LabelID.PAUSE:
				labelText = "暫停";
				break;
			case LabelID.SCORE:
				labelText = "得分";
				break;
			case LabelID.DISTANCE:
				labelText = "距離";
				break;
			case LabelID.NEARPASS:
				labelText = "擦車";
				break;
			case LabelID.HIGHSPEED:
				labelText = "高速行駛";
				break;
			case LabelID.REVERSEDRIVE:
				labelText = "逆向行駛";
				break;
				
			case LabelID.TOTALCOINS:
				labelText = "總金幣";
				break;
			case LabelID.NEARPASSCOMBO:
				labelText = "連續擦車";
				break;
			case LabelID.HIGHSPEEDCOMBO:
				labelText = "連續高速行駛";
				break;
			case LabelID.SPEEDNOPASS:
				labelText = "高速行駛無擦車";
				break;
			case LabelID.REVERSEDRIVECOMBO:
				labelText = "連續逆向行駛";
				break;
				
			case LabelID.GAMEOVER:
				labelText = "遊戲結束";
				break;
			case LabelID.YES:
				labelText = "是";
				break;
			case LabelID.NO:
				labelText = "否";
				break;
				
			case LabelID.COINSNOTENOUGH:
				labelText = "金幣不足，去購買一些？";
				break;
				
			case LabelID.LOADING:
				labelText = "載入中...";
				break;
				
			case LabelID.CHOOSECONTROLTYPE:
				labelText = "選擇控制類型";
				break;
			}
			break;
			
		// Index 7: Japanese text. This is the highest index SetText handles, so a saved value of 8
		// or more, or a negative one, matches no case and leaves labelText empty.
		case 7:
			switch (id)
			{
			case LabelID.PLAY:
				labelText = "遊びます";
				break;
			case LabelID.SETTINGS:
				labelText = "設定";
				break;
			case LabelID.MUSIC:
				labelText = "音楽";
				break;
			case LabelID.SOUND:
				labelText = "サウンド";
				break;
			case LabelID.LANGUAGE:
				labelText = "言語";
				break;
				
			case LabelID.CAMERA:
				labelText = "カメラ";
				break;
			case LabelID.CONTROL:
				labelText = "コントロール";
				break;
			case LabelID.ACCELERATION:
				labelText = "加速";
				break;
			case LabelID.HOOD:
				labelText = "フード";
				break;
			case LabelID.TOP:
				labelText = "トップ";
				break;
			case LabelID.CAMERABACK:
				labelText = "バック";
				break;
			case LabelID.GYRO:
				labelText = "ジャイロ";
				break;
			case LabelID.BUTTON:
				labelText = "ボタン";
				break;
			case LabelID.STEERINGWHEEL:
				labelText = "ハンドル";
				break;
			case LabelID.MANUAL:
				labelText = "手動";
				break;
			case LabelID.AUTO:
				labelText = "自動";
				break;
				
			case LabelID.BUY:
				labelText = "購入";
				break;
			case LabelID.SPEED:
				labelText = "速度";
				break;
			case LabelID.HANDLING:
				labelText = "操控";
				break;
			case LabelID.BRAKE:
				labelText = "制動";
				break;
			case LabelID.INUSE:
				labelText = "使用中で";
				break;
			case LabelID.MAX:
				labelText = "最大";
				break;
			case LabelID.DOUBLECOINS:
				labelText = "ダブルコインを稼ぎます";
				break;
			case LabelID.REMOVEADS:
				labelText = "広告を削除";
				break;
			case LabelID.ENDLESSMODE:
				labelText = "無限モード";
				break;
				
			case LabelID.ONEWAY:
				labelText = "一方通行";
				break;
			case LabelID.TWOWAY:
				labelText = "双方向";
				break;
			case LabelID.TARGET:
				labelText = "目標";
				break;
				
			case LabelID.LEVEL:
				labelText = "レベル";
				break;
				
			case LabelID.GO:
				labelText = "行きます";
				break;
			case LabelID.BACK:
				labelText = "バック";
				break;
			case LabelID.TOUNLOCK:
				labelText = "ロックを解除し";
				break;
				
			case LabelID.PAUSE:
				labelText = "ポーズ";
				break;
			case LabelID.SCORE:
				labelText = "スコア";
				break;
			case LabelID.DISTANCE:
				labelText = "距離";
				break;
			case LabelID.NEARPASS:
				labelText = "近傍通過";
				break;
			case LabelID.HIGHSPEED:
				labelText = "高速";
				break;
			case LabelID.REVERSEDRIVE:
				labelText = "逆行";
				break;
				
			case LabelID.TOTALCOINS:
				labelText = "総コイン";
				break;
			case LabelID.NEARPASSCOMBO:
				labelText = "近傍通過COMBO";
				break;
			case LabelID.HIGHSPEEDCOMBO:
				labelText = "高速COMBO";
				break;
			case LabelID.SPEEDNOPASS:
				labelText = "高速無近傍通過";
				break;
			case LabelID.REVERSEDRIVECOMBO:
				labelText = "逆行COMBO";
				break;
				
			case LabelID.GAMEOVER:
				labelText = "ゲーム オーバー";
				break;
			case LabelID.YES:
				labelText = "はい";
				break;
			case LabelID.NO:
				labelText = "いいえ";
				break;
				
			case LabelID.COINSNOTENOUGH:
				labelText = "コインが十分でない、行くいくつかを購入することですか？";
				break;
				
			case LabelID.LOADING:
				labelText = "LOADING...";
				break;
				
			case LabelID.CHOOSECONTROLTYPE:
				labelText = "コントロールの種類を選択";
				break;
			}
			break;			
		}
		
		// Every path reaches this line with either the matched literal or the initial empty
		// string. No exception is thrown for an unknown index or id.
		return labelText;
	}
	
	// Shows the child whose index is the saved language and hides the others
	public void SetImg(Transform imgParent)
	{
		// Child index maps directly to language index, so the children of imgParent must be
		// ordered like the blocks in SetText: child 0 for index 0, child 7 for index 7. For
		// example, with 3 saved and five children, only child 3 becomes active and children 0, 1,
		// 2 and 4 are hidden. With 6 saved and five children, every child is hidden. With no
		// children, nothing happens.
		for (int i = 0; i < imgParent.childCount; i++)
		{
			// PlayerPrefs is read again for each child, but nothing in the loop writes it, so
			// every child is compared against the same index. SetActive(false) on a child also
			// hides everything beneath it.
			imgParent.GetChild(i).gameObject.SetActive(i == PlayerPrefs.GetInt("Language"));
		}
	}
}
