/*
 * Implements the leaderboard panel that MainMenu slides in and out. init loads the list clip,
 * scales it from 480x800 like the menu, finds the back button and score fields, parks the clip one
 * screen width to the right and adds it to the stage. show fills the fields and tweens the clip to
 * x 0, and hide tweens it off to the left. The back button plays a sound and calls the onBack
 * callback, which MainMenu supplies to run its hideTop. isShow records whether the panel is
 * showing, for MainMenu's Escape key handling.
 */
using pumpkin.display;
using pumpkin.events;
using pumpkin.tweener;
using pumpkin.text;
using System.Collections;
using UnityEngine;
[System.Serializable]
public class Top : MonoBehaviour
{

    private object parent;

    public MovieClip listClip;

    private MovieClip back_mc;

    private TextField top_txt_1; private TextField top_txt_2; private TextField top_txt_3; private TextField last_txt;

    public bool isShow;

    private Boo.Lang.ICallable onBack;

    public virtual void init(object _parent,Stage stage,Boo.Lang.ICallable _onBack)
    {
        parent = _parent;
        onBack = _onBack;

        listClip = new MovieClip("ui/" + Constant.CUR_LANGUAGE + "TopList.swf:Top");
        if (null == listClip)
            return;

        listClip.scaleX = Screen.width / 480f;
        listClip.scaleY = Screen.height / 800f;

        back_mc = listClip.getChildByName<MovieClip>("back_mc");
        top_txt_1 = listClip.getChildByName<TextField>("top_txt_1");
        top_txt_2 = listClip.getChildByName<TextField>("top_txt_2");
        top_txt_3 = listClip.getChildByName<TextField>("top_txt_3");
        last_txt = listClip.getChildByName<TextField>("last_txt");
        back_mc.gotoAndStop(1);

        // Mouse-down shows frame 2 and mouse-leave restores frame 1, giving the same pressed look
        // as the menu buttons.
        back_mc.addEventListener(MouseEvent.MOUSE_DOWN, e => onMouseDown((MouseEvent)e));
        back_mc.addEventListener(MouseEvent.CLICK, e => onMouseClick((MouseEvent)e));
        back_mc.addEventListener(MouseEvent.MOUSE_LEAVE, e => onMouseLeave((MouseEvent)e));

        listClip.x = Screen.width;
        stage.addChild(listClip);

    }
    private void onMouseLeave(MouseEvent e)
    {
        back_mc.gotoAndStop(1);
    }

    private void onMouseDown(MouseEvent e)
    {
        back_mc.gotoAndStop(2);     
    }

    private void onMouseClick(MouseEvent e)
    {
        SoundManager.playSound(SoundManager.BUTTON);
        // The callback takes no arguments, so an empty array is passed.
        onBack.Call(new object[0]);
    }
    public virtual void show()
    {
        setData();
        // The clip is reset to the right edge on every show, because hide leaves it at
        // -Screen.width.
        listClip.x = Screen.width;
        Tweener.addTween(listClip, new Hashtable {
            { "x", 0 },
            { "time", 0.3f }
        });
        isShow = true;
    }

    /// <summary>
    /// Fills top_txt_1 up to top_txt_N, where N is the stored "topNum"; for example, topNum 2 sets
    /// the first two fields from arr[0] and arr[1], and the third keeps its text. The last score
    /// shows 0 when none is stored.
    /// </summary>
    private void setData()
    {
        var arr = GameConfig.getTopList();
        var num = PlayerPrefs.GetInt("topNum");
        for (var i = 0; i < num; i++)
        {
            var tmp = listClip.getChildByName<TextField>("top_txt_" + (i + 1));
            tmp.text = "" + arr[i];

        }

        last_txt.text = "" + PlayerPrefs.GetInt("lastScore", 0);

    }


    public virtual void hide()
    {
        Tweener.addTween(listClip, new Hashtable {
            { "x", -Screen.width },
            { "time", 0.3f }
        });
        isShow = false;
    }
}
