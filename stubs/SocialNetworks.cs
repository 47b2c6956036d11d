// Stand-in for the share sheet of the phone: prints what would be shared.
using UnityEngine;

public class SocialNetworks {
	public static void ShareURL (string title, string url) {
		Engine.Print("share " + title + " " + url);
	}
}
