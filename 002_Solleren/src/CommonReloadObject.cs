/*
 * Shows an error message and a reload button when the scene starts: both prefabs are instantiated
 * at fixed positions, the message gets red-tagged error text at size 18, and the button gets the
 * reload text plus a tap handler.
 */
using Solleren.TSS.Models;using UnityEngine; public class CommonReloadObject:MonoBehaviour{[SerializeField]private GameObject message;[SerializeField]private GameObject reloadButton;private void Start(){var cMessage=Instantiate(message,new Vector3(0f,60f,-1f),Quaternion.identity)as GameObject;
var cReloadButton=Instantiate(reloadButton,new Vector3(0f,-20f,-1f),Quaternion.identity)as GameObject;cMessage.GetComponent<SpriteText>().SetCharacterSize(18f);
cMessage.GetComponent<SpriteText>().Text="[#FF3C3C]"+TermDefinition.Instance.ErrorText;cReloadButton.GetComponent<UIButton>().Text=TermDefinition.Instance.ReloadText;
// Only a TAP event reloads the scene; any other pointer event passed to this delegate is ignored.
cReloadButton.GetComponent<UIButton>().SetInputDelegate(BtnTapped);}private void BtnTapped(ref POINTER_INFO ptr){if(ptr.evt==POINTER_INFO.INPUT_EVENT.TAP){GameModel.Current.SceneChanger.Reload();}}}
