/*
 * Holds as a string the source of a fixed-function shader that binds vertex position and color,
 * turns lighting off and declares no fallback.
 */
using UnityEngine;

public static class ShaderHelper {
    public static string noTextureShader_ =
        "Shader \"NoTextueShader\" \n" +
	    "\t{\n" +
        "        Properties {}\n" +
        "        SubShader \n" +
		"\t\t{\n" +
        "        \tPass \n" +
		"\t\t\t{\n" +
	    "\t            BindChannels \n" +
		"\t\t\t\t{\n" +
	    "\t               Bind \"Vertex\", vertex\n" +
	    "\t               Bind \"Color\", color\n" +
	    "\t            }\n" +
	    "\t            Lighting Off\n" +
        "            }\n" +
        "        }\n" +
        "        Fallback off\n" +
		"\t}";
}
