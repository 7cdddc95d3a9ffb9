/*
 * Acts as a shop button for one skin, where id indexes its sprite, texture, price and ownership
 * flag. A texture costs gm.playerInfo.xpCurrency only once, and its ownership is saved in
 * PlayerPrefs. A color is charged on every purchase.
 */
using UnityEngine;
using UnityEngine.UI;
using uCPf;

public class viewBuy : MonoBehaviour {
	public Sprite[] spArray;
	public Texture[] textureArray;
	public Material horseView;
	public int[] textureCount;
	public bool[] bought;
	public int id;
	public Image colorPicker;
	public int colorCount;
	public GameManager gm;
	public ColorPicker cP;
	public GameObject MyCoin;

	
	// Use this for initialization
	void Start () {
		GetComponent<Image>().sprite = spArray[id];
		// A saved CustomSkinCoin key for this id marks the skin as owned and hides its coin price.
		if(PlayerPrefs.HasKey("CustomSkinCoin"+id)){
			MyCoin.SetActive(false);
			bought[id] = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void buyTexture(){
		if(!bought[id]){
			if(gm.playerInfo.xpCurrency >= textureCount[id]){
				gm.playerInfo.xpCurrency -= textureCount[id];
				horseView.mainTexture = textureArray[id];
				bought[id] = true;
				MyCoin.SetActive(false);
				PlayerPrefs.SetInt("CustomSkinCoin" + id, 1);
				gm.GetComponent<PlayerController>().currentHair++;
			}
		}else{
			horseView.mainTexture = textureArray[id];
		}
	}
	public void buyColor(){
		if(gm.playerInfo.xpCurrency >= colorCount){
			gm.playerInfo.xpCurrency -= colorCount;
			horseView.color = colorPicker.color;
			gm.GetComponent<PlayerController>().currentColor++;
		}
	}
	/// <summary>
	/// Puts the picker back to the material's current color.
	/// </summary>
	public void resetColor(){
		if(colorPicker.color != horseView.color){
			colorPicker.color = horseView.color;
			cP.color = horseView.color;
		}
	}
}
