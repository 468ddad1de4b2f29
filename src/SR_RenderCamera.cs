/*
 * Pressing F8 renders this object's camera into its target texture, reads the pixels back and
 * writes them as a numbered PNG in the project's Resources folder.
 */
using UnityEngine;
using System.IO;

public class SR_RenderCamera : MonoBehaviour {
    public int FileCounter;

    void LateUpdate() {
        if (Input.GetKeyDown(KeyCode.F8))
        {
            CamCapture();
            print("HERE");
        }
    }

    private void CamCapture()
    {
        Camera Cam = GetComponent<Camera>();

        // The active render texture is kept so it can be put back after ReadPixels, which reads
        // from whatever is active. The camera must have a targetTexture, or the width lookup
        // throws.
        RenderTexture currentRT = RenderTexture.active;
        RenderTexture.active = Cam.targetTexture;

        Cam.Render();

        Texture2D Image = new Texture2D(Cam.targetTexture.width, Cam.targetTexture.height);
        Image.ReadPixels(new Rect(0, 0, Cam.targetTexture.width, Cam.targetTexture.height), 0, 0);
        Image.Apply();
        RenderTexture.active = currentRT;

        var Bytes = Image.EncodeToPNG();
        Destroy(Image);

        // With FileCounter at 3 this writes Resources/3.png, and the next press writes 4.png.
        File.WriteAllBytes(Application.dataPath + "/Resources/"+FileCounter+".png", Bytes);
        FileCounter++;
    }

}
