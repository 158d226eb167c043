/*
 * Shows a full-screen sequence of help images in place of startPanel. Each left click advances one
 * image, and clicking the last image restores startPanel.
 */
using UnityEngine;

using System;

public class help : MonoBehaviour {
    public Texture2D[] tex; //显示的图片
    private bool b;//控制图片的显示
    private int index; //控制下标
    /// <summary>
    /// Hides startPanel and turns drawing on. index keeps its value, so the sequence starts
    /// wherever it was last reset, which is 0 after a full pass.
    /// </summary>
    private void on_help() {
        GO.visible(GameObject.Find("startPanel"), false);
        b = true;
    }

    void OnGUI() {

        if (b) {

            //显示图片
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), tex[index]);

            //检测当前的点击是不是图片
            if (new Rect(0, 0, Screen.width, Screen.height).Contains(Input.mousePosition) && Event.current.type == EventType.mouseDown && Event.current.button == 0) {
                //循环显示图片
                if (index < tex.Length - 1) {
                    index++;
                } else {
                    b = false;
                    index = 0;
                    //游戏说明是最后一张的时候，显示选择界面
                    GO.visible(GameObject.Find("startPanel"), true);
                }
            }

        }

    }
}
