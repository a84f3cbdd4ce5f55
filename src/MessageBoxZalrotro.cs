/*
 * The result screen's message box: UpdateMessage shows the given message in its Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageBoxZalrotro : MonoBehaviour {

	public Text Message;

	public void UpdateMessage (string msg)
	{
		Message.text = msg;
	}
}
