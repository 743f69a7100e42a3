/*
 * Unity component that holds the avatar sprite lists assigned in the Inspector, one list per skin.
 * It returns them by lowercase SkinType name, the same name GlobalData passes in. A static
 * Instance gives other code access to it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UserHeadPhoto : MonoBehaviour {

	private static UserHeadPhoto instance;
	public static UserHeadPhoto Instance {
		get { return instance; }
	}

	#region test
	[SerializeField]
	List<Sprite> m_test;

	#endregion
	#region capable
	[SerializeField]
	List<Sprite> m_capable;
	#endregion
	#region cappp
	[SerializeField]
	List<Sprite> m_cappp;
	#endregion
	#region clothe
	[SerializeField]
	List<Sprite> m_clothe;
	#endregion
	#region coach
	[SerializeField]
	List<Sprite> m_coach;
	#endregion
	#region instead
	[SerializeField]
	List<Sprite> m_instead;
	#endregion
	#region jalnetia
	[SerializeField]
	List<Sprite> m_jalnetia;
	#endregion

	Dictionary<string ,List<Sprite> > m_headDic = new Dictionary<string, List<Sprite>> ();

	void Awake (){
		// The first instance to wake becomes Instance; later ones leave it unchanged.
		if (instance == null) {
			instance = this;
		}
	}

	/// <summary>
	/// The lookup is filled in Start, so calls made before the first Start find no skin and return
	/// null.
	/// </summary>
	void Start () {
		m_headDic.Add ("test",m_test);
		m_headDic.Add ("capable",m_capable);
		m_headDic.Add ("cappp",m_cappp);
		m_headDic.Add ("clothe",m_clothe);
		m_headDic.Add ("coach",m_coach);
		m_headDic.Add ("instead",m_instead);
		m_headDic.Add ("jalnetia",m_jalnetia);
	}

	public List<Sprite> GetHeadSprites(string skinName){
		List<Sprite> spriteList = null;

		if (m_headDic.ContainsKey (skinName)) {
			spriteList = m_headDic [skinName];
		}

		return spriteList;
	}

	public Sprite GetHeadSprite(string skinName , int index){
		Sprite headSprite = null;

		if (m_headDic.ContainsKey (skinName)) {
			List<Sprite> spriteList = m_headDic [skinName];
			// An out-of-range index returns null. For example, a stored avatar index of "0"
			// reaches this method as -1.
			if (index > -1 && index < spriteList.Count) {
				headSprite = spriteList [index];
			}
		}

		return headSprite;
	}
}
