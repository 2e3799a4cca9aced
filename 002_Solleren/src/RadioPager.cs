/*
 * Shows page-number radio buttons for a paged list: at most five buttons plus two "..." markers.
 * Init must run once first; it computes seven slot positions and creates the five buttons. SetData
 * hides everything, then shows one button per page or, beyond five pages, a window around the
 * current page with the first and last pages and markers. The shown items fill consecutive slots.
 * Each button's data holds its zero-based page; releasing one stores that page and raises
 * PageChanged, and highlighting is applied at the end of the frame by BtnSetState.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// ページャ
/// 最大ページ数5
/// </summary>
public class RadioPager : MonoBehaviour
{
    [SerializeField]
    private GameObject pageButtonRoot;
    [SerializeField]
    private GameObject pageButtonPrefab;
    [SerializeField]
    private SpriteText dotText1;
    [SerializeField]
    private SpriteText dotText2;

    [SerializeField]
    private float pageButtonOffsetX = 45f;
    [SerializeField]
    private int pageButtonSize = 32;
    
    /// <summary>
    /// Zero-based index of the highlighted page; set by SetData and by a button release.
    /// </summary>
    private int currentPage = 0;

    private List<CommonUIRadioBtn> pageButtonList = new List<CommonUIRadioBtn>();
    //ボタンのポジション
    private List<Vector3> buttonPositionList = new List<Vector3>();

    /// <summary>
    /// Receives the zero-based page of a released button.
    /// </summary>
    public event System.Action<int> PageChanged;

    public int CurrentPage
    {
        get
        {
            return this.currentPage;
        }
    }

    //エリア系.
    private const int pageMaxCount = 5;

    /// <summary>
    /// 初期化
    /// </summary>
    public void Init()
    {
        //ボタンのポジション計算.
        this.buttonPositionList.Clear();
        // Seven slots, 45 units apart by default (x = 0, 45, ..., 270) at z = -5, since the widest
        // layout has five buttons and two markers.
        for (int i = 0; i < pageMaxCount + 2; i++)
        {
            this.buttonPositionList.Add(new Vector3(this.pageButtonOffsetX * i, 0, -5));
        }

        //ページボタン初期化.
        for (int i = 0; i < pageMaxCount; i++)
        {
            GameObject go = Instantiate(pageButtonPrefab) as GameObject;
            go.transform.parent = this.pageButtonRoot.transform;
            CommonUIRadioBtn btn = go.GetComponent<CommonUIRadioBtn>();
            btn.SetSize(this.pageButtonSize, this.pageButtonSize);
            // data carries the zero-based page index that OnPressSwitchPage and BtnSetState read
            // back; the label is one-based.
            btn.data = i;
			btn.Text = (i + 1).ToString();
            btn.SetInputDelegate(OnPressSwitchPage);
            this.pageButtonList.Add(btn);
        }

        //装飾ドット.
        this.dotText1.Text = "[#24162A]...";
        this.dotText2.Text = "[#24162A]...";
    }

    /// <summary>
    /// 表示物設定
    /// </summary>
    /// <param name="currentPageIndex"></param>
    /// <param name="pageCount"></param>
    public void SetData(int currentPageIndex, int pageCount)
    {
        Utility.SetActiveRecursively(this.dotText1.gameObject, false);
        Utility.SetActiveRecursively(this.dotText2.gameObject, false);

        foreach (CommonUIRadioBtn btn in this.pageButtonList)
        {
            // Every button is reset to state 1 and hidden; data = -1 keeps hidden buttons from
            // matching currentPage in BtnSetState.
            Utility.SetActiveRecursively(btn.gameObject, true);
            btn.SetState(1);
            Utility.SetActiveRecursively(btn.gameObject, false);
            btn.data = -1;
        }

        if (pageCount <= pageMaxCount)
        {
            for (int i = 0; i < pageCount; ++i)
            {
                Utility.SetActiveRecursively(this.pageButtonList[i].gameObject, true);
                this.pageButtonList[i].data = i;
                this.pageButtonList[i].Text = (i + 1).ToString();
                // Up to five pages: button i shows page i + 1 in slot i.
                this.pageButtonList[i].transform.localPosition = this.buttonPositionList[i];
            }
        }
        else
        {
            // Buttons are taken from the pool in order, and their GameObjects plus any markers are
            // collected in display order; no layout needs more than five buttons and two markers.
            ArrayList disPlayGameObjectList = new ArrayList();
            int btnIndex = 0;

            // First page: pages 1, 2, 3, a marker and the last page; with 10 pages, 1 2 3 ... 10.
            if (currentPageIndex == 0)
            {
                for (int i = 0; i < 3; ++i)
                {
                    this.pageButtonList[btnIndex].data = i;
                    this.pageButtonList[btnIndex].Text = (i + 1).ToString();
                    disPlayGameObjectList.Add(this.pageButtonList[btnIndex].gameObject);
                    ++btnIndex;
                }
                disPlayGameObjectList.Insert(disPlayGameObjectList.Count, this.dotText1.gameObject);
                this.pageButtonList[btnIndex].SetState(1);
                this.pageButtonList[btnIndex].data = pageCount - 1;
                this.pageButtonList[btnIndex].Text = pageCount.ToString();
                disPlayGameObjectList.Add(this.pageButtonList[btnIndex].gameObject);
                ++btnIndex;
            }
            else if(currentPageIndex == pageCount -1)
            {
                this.pageButtonList[btnIndex].data = 0;
                this.pageButtonList[btnIndex].Text = "1";
                disPlayGameObjectList.Add(this.pageButtonList[btnIndex].gameObject);
                ++btnIndex;
                // Inserting at 1 after a single item appends, so the last page gives 1 ... 8 9 10
                // for 10 pages.
                disPlayGameObjectList.Insert(1, this.dotText1.gameObject);
                for (int i = pageCount-3; i <= pageCount - 1; ++i)
                {
                    this.pageButtonList[btnIndex].data = i;
                    this.pageButtonList[btnIndex].Text = (i + 1).ToString();
                    disPlayGameObjectList.Add(this.pageButtonList[btnIndex].gameObject);
                    ++btnIndex;
                }
            }
            else
            {
                // Otherwise the current page and its two neighbours are shown. Page 1 is prepended
                // unless already shown, with a marker after it when pages are skipped; the last
                // page and a marker before it follow the same rule. With 10 pages: index 5 gives 1
                // ... 5 6 7 ... 10, index 1 gives 1 2 3 ... 10, and index 7 gives 1 ... 7 8 9 10.
                for (int i = currentPageIndex - 1; i <= currentPageIndex + 1; ++i)
                {
                    this.pageButtonList[btnIndex].data = i;
                    this.pageButtonList[btnIndex].Text = (i+1).ToString();
                    disPlayGameObjectList.Add(this.pageButtonList[btnIndex].gameObject);
                    ++btnIndex;
                }
                if (currentPageIndex != 1)
                {
                    this.pageButtonList[btnIndex].data = 0;
                    this.pageButtonList[btnIndex].Text = "1";
                    disPlayGameObjectList.Insert(0, this.pageButtonList[btnIndex].gameObject);
                    ++btnIndex;
                }
                if (currentPageIndex > 2)
                {
                    disPlayGameObjectList.Insert(1, this.dotText1.gameObject);
                }
                if (currentPageIndex < pageCount - 2)
                {
                    this.pageButtonList[btnIndex].data = pageCount - 1;
                    this.pageButtonList[btnIndex].Text = pageCount.ToString();
                    disPlayGameObjectList.Add(this.pageButtonList[btnIndex].gameObject);
                    ++btnIndex;
                }
                if (currentPageIndex < pageCount - 3)
                {
                    // The second marker goes just before the last-page button.
                    disPlayGameObjectList.Insert(disPlayGameObjectList.Count - 1, this.dotText2.gameObject);
                }
            }
            int disPlayNumber =0;
            foreach (GameObject display in disPlayGameObjectList)
            {
                Utility.SetActiveRecursively(display, true);
                // Shown items fill slots left to right in list order.
                display.transform.localPosition = this.buttonPositionList[disPlayNumber];
                ++disPlayNumber;
            }
        }

        this.currentPage = currentPageIndex;  // 外部参照のためにここでも更新

        StartCoroutine(BtnSetState());
    }

    private IEnumerator BtnSetState()
    {
        // Waits for the end of the frame, then sets all buttons to state 1 and the one whose data
        // equals currentPage to state 0; if none matches, none is marked.
        yield return new WaitForEndOfFrame();
        foreach (CommonUIRadioBtn btn in this.pageButtonList)
        {
            btn.SetState(1);
        }

        CommonUIRadioBtn currentBtn = this.pageButtonList.Find(x => (int)x.data == this.currentPage);
        if (currentBtn != null)
        {
            currentBtn.SetState(0);
        }
    }

    /// <summary>
    /// ページ切り替えボタン押下
    /// </summary>
    /// <param name="ptr"></param>
    private void OnPressSwitchPage(ref POINTER_INFO ptr)
    {
		// Only RELEASE counts. The pager is not redrawn here, so the highlight changes only when
		// SetData runs again.
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.RELEASE) {
			return;
		}

		// Reads back the page index stored in the button's data by Init or SetData.
		this.currentPage = (int)ptr.targetObj.Data;
		if (PageChanged != null) {
			PageChanged(this.currentPage);
		}
    }
}
