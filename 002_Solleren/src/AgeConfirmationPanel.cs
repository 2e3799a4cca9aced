/*
 * Collects a birth year and month from two scroll lists, derives an age from them, shows the
 * purchase limit for that age, and sends the birthdate to the server after a confirmation dialog.
 * Start creates both lists from one prefab, fills the labels and wires the buttons. Every
 * selection change runs one handler, which refreshes the accept button, the age text and the limit
 * text from the current selections. IsSelected, CurrentBirthdate and CurrentAge are recomputed
 * from the lists on each read, so no birthdate is stored. Registration reads the selection again
 * when the confirmation callback runs.
 */
using System;
using System.Collections.Generic;
using Solleren.IteratorTasks;
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Tasks;

public class AgeConfirmationPanel : MonoBehaviour
{
    private const int firstMonth = 1;

    private const int lastMonth = 12;
    
    /// <summary>
    /// First year in the year list. The list runs from here up to the year before the current one.
    /// </summary>
    private const int oldestYear = 1904;

    /// <summary>
    /// The undecided year placeholder is inserted just before this year, so the list opens on a
    /// spot between its neighbours.
    /// </summary>
    private const int typicalYear = 1990;

    /// <summary>
    /// Builds a year/month string with the day fixed to the first. DateTime.TryParse reads it back
    /// in CurrentBirthdate.
    /// </summary>
    private const string dateTimeFormat = "{0}/{1}/01 00:00:00";
     
    [SerializeField]
    private CommonPanelBackground panelBackground;

    [SerializeField]
    private UIButton closeButton;

    [SerializeField]
    private UIButton acceptButton;
    
    [SerializeField]
    private SpriteText yearLabel;
    
    [SerializeField]
    private SpriteText monthLabel;
    
    [SerializeField]
    private SpriteText description;
    
    [SerializeField]
    private SpriteText moneyDescription;
    
    [SerializeField]
    private SpriteText ageLabel;
    
    [SerializeField]
    private SpriteText ageText;
    
    [SerializeField]
    private SpriteText purchasableMoneyLabel;
    
    [SerializeField]
    private SpriteText purchasableMoneyText;

    [SerializeField]
    private Prefab selectScrollPrefab;

    [SerializeField]
    private GameObject selectScrollContainer;

    /// <summary>
    /// Local positions inside selectScrollContainer. Only x differs, so the two lists sit side by
    /// side.
    /// </summary>
    private static readonly Vector3 yearSelectScrollPosition = new Vector3(-76.5f, 14.5f, -0.1f);

    private static readonly Vector3 monthSelectScrollPosition = new Vector3(55.5f, 14.5f, -0.1f);

    private CommonSelectScrollList yearSelectScroll;

    private CommonSelectScrollList monthSelectScroll;

    /// <summary>
    /// A real entry in the option list, kept so a selection can be compared with it and treated as
    /// not chosen.
    /// </summary>
    private CommonSelectScrollList.Option undecidedYearOption;

    private CommonSelectScrollList.Option undecidedMonthOption;

    /// <summary>
    /// True only when both lists report a selection and neither selection equals its placeholder
    /// option.
    /// </summary>
    private bool IsSelected
	{
		get
		{
			return yearSelectScroll.IsSelected
				&& monthSelectScroll.IsSelected
				&& !yearSelectScroll.SelectedOption.Value.Equals(undecidedYearOption)
				&& !monthSelectScroll.SelectedOption.Value.Equals(undecidedMonthOption);
		}
	}

    /// <summary>
    /// Returns null when a list is unset or the built string does not parse. For example, year 1985
    /// and month 7 format to day 1 of July 1985 at midnight.
    /// </summary>
    private DateTime? CurrentBirthdate
    {
	    get
	    {
		    if (!IsSelected)
		    {
			    return null;
		    }

		    var birthdateString = string.Format(
				    dateTimeFormat,
				    yearSelectScroll.SelectedOption.Value.Value, 
				    monthSelectScroll.SelectedOption.Value.Value);
		    return DateTime.TryParse(birthdateString, out DateTime birthdate) ? birthdate : (DateTime?)null;
	    }
    }

    /// <summary>
    /// Returns -1 both when nothing is selected and when the birthdate cannot be parsed. Only year
    /// and month are compared and the day is ignored: a year difference of 30 with current month 3
    /// and birth month 7 gives 29.
    /// </summary>
    private int CurrentAge
    {
	    get
	    {
		    if (!IsSelected)
		    {
			    return -1;
		    }
		    var birthdate = CurrentBirthdate;
		    if (!birthdate.HasValue)
		    {
			    return -1;
		    }
		    var now = GameModel.Current.Now;
		    var age = now.Year - birthdate.Value.Year;
		    // When the birth month equals the current month, the birthday counts as already
		    // reached, so no year is subtracted.
		    if (now.Month < birthdate.Value.Month)
		    {
			    age--; // まだ誕生月になっていない場合は、年齢から１歳減らす
		    }
		    return age;
	    }
    }

    /// <summary>
    /// The two lists must be instantiated before the SetUp methods, because those methods attach
    /// delegates and options to them.
    /// </summary>
    void Start()
    {
        // 生成を含む初期設定
        yearSelectScroll = selectScrollContainer
            .InstantiateGetComponent<CommonSelectScrollList>(selectScrollPrefab.gameObject);
		yearSelectScroll.transform.localPosition = yearSelectScrollPosition;
        monthSelectScroll = selectScrollContainer
	        .InstantiateGetComponent<CommonSelectScrollList>(selectScrollPrefab.gameObject);
		monthSelectScroll.transform.localPosition = monthSelectScrollPosition;

        // ダイアログの文字列
        acceptButton.Text = TermDefinition.Instance.Confirm;
	    closeButton.Text = TermDefinition.Instance.Close;
		panelBackground.Title = TermDefinition.Instance.AgeConfirmationTitle;
	    description.Text = TermDefinition.Instance.AgeConfirmationDescription;
	    ageLabel.Text = TermDefinition.Instance.AgeConfirmationAgeLabel;
	    purchasableMoneyLabel.Text = TermDefinition.Instance.AgeConfirmationPurchasableMoneyLabel;
	    yearLabel.Text = TermDefinition.Instance.Year;
	    monthLabel.Text = TermDefinition.Instance.Month;

		// ボタンのイベント
		panelBackground.CloseButton.SetInputDelegate(OnCloseButtonTap);
		closeButton.SetInputDelegate(OnCloseButtonTap);
        acceptButton.SetInputDelegate(OnAcceptButtonTap);

        // リストの初期設定
        SetUpYearSelectScrollList();
	    SetUpMonthSelectScrollList();

        // 年齢から消費上限の取得
        SetUpMoneyDescriptionText();
	}

	/// <summary>
	/// Open and Close only toggle the GameObject. The selections and texts are kept as they were.
	/// </summary>
	public void Open()
    {
        Utility.SetActive(gameObject, true);
    }

    public void Close()
    {
        Utility.SetActive(gameObject, false);
    }

    // 年齢ごとの消費上限の説明
    private void SetUpMoneyDescriptionText()
    {
	    var terms = TermDefinition.Instance;
	    var limitList = GameModel.Current.CpCharger.CPPurchaseLimits;
	    // With no limit data, a single limitless message replaces the whole table.
	    if (limitList == null || limitList.Count == 0)
	    {
		    moneyDescription.Text = terms.AgeConfirmationPurchasableMoneyLimitlessMessage;
		    return;
	    }

	    var lessString = 
		    string.Format(terms.AgeConfirmationAgeLessFormat, limitList[0].Age + 1)
		    + terms.Colon
		    + string.Format(terms.AgeConfirmationPurchasableMoneyLimitFormat, limitList[0].Amount) + "\n";

	    var rangeString = string.Empty;
	    // i is declared outside the loop so that afterwards it equals Count and limitList[i - 1]
	    // is the last entry. With one entry the loop does not run, and the final line uses entry
	    // 0.
	    int i;
	    for (i = 1; i < limitList.Count; i++)
	    {
		    rangeString += string.Format(
				    terms.AgeConfirmationAgeRangeFormat, 
				    limitList[i - 1].Age + 1, 
				    limitList[i].Age) 
				    + terms.Colon
				    + string.Format(terms.AgeConfirmationPurchasableMoneyLimitFormat, limitList[i].Amount) + "\n";
	    }

	    var greaterEqualString =
		    string.Format(terms.AgeConfirmationAgeGreaterEqualFormat, limitList[i - 1].Age + 1)
		    + terms.Colon
		    + terms.AgeConfirmationPurchasableMoneyLimitless;

	    moneyDescription.Text = lessString + rangeString + greaterEqualString;
    }

    // 年リストの設定
    private void SetUpYearSelectScrollList()
    {
	    // The change handler is attached before the options are set.
	    yearSelectScroll.SetSelectedOptionChangedDelegate(OnBirthdateChange);

	    var optionList = new List<CommonSelectScrollList.Option>();
	    undecidedYearOption = new CommonSelectScrollList.Option(
		    TermDefinition.Instance.Hyphen4, TermDefinition.Instance.Hyphen4);
	    // Years run from oldestYear through the current year minus one. The placeholder is added
	    // only when the loop reaches typicalYear.
	    for (var year = oldestYear; year < GameModel.Current.Now.Year; year++)
	    {
		    if (year == typicalYear)
		    {
			    optionList.Add(undecidedYearOption);
		    }
		    var option = new CommonSelectScrollList.Option(year.ToString(), year.ToString());
		    optionList.Add(option);
	    }

	    yearSelectScroll.SetOptions(optionList);
	    // The list opens on the placeholder, so no year counts as selected until the user scrolls.
	    yearSelectScroll.ScrollToOption(undecidedYearOption);
    }

    // 月リストの設定
    private void SetUpMonthSelectScrollList()
    {
		monthSelectScroll.SetSelectedOptionChangedDelegate(OnBirthdateChange);

	    var optionList = new List<CommonSelectScrollList.Option>();
	    undecidedMonthOption = new CommonSelectScrollList.Option(
		    TermDefinition.Instance.Hyphen2, TermDefinition.Instance.Hyphen2);
	    // The placeholder is the first month option, followed by 1 through 12.
	    optionList.Add(undecidedMonthOption);
	    for (var month = firstMonth; month < (lastMonth + 1); month++)
	    {
		    var option = new CommonSelectScrollList.Option(month.ToString(), month.ToString());
		    optionList.Add(option);
	    }

	    monthSelectScroll.SetOptions(optionList);
	    monthSelectScroll.ScrollToOption(undecidedMonthOption);
    }

    // 決定ボタンの状態更新
    private void UpdateAcceptButtonEnabled()
    {
	    // 年と月を両方とも選択していたら押下可能
	    acceptButton.controlIsEnabled = IsSelected;
    }

    // 年齢の更新
    private void UpdateAge()
    {
	    // Shows hyphens while either list is unset. Otherwise it shows CurrentAge through the age
	    // format.
	    ageText.Text = IsSelected
		    ? string.Format(TermDefinition.Instance.AgeConfirmationAgeFormat, CurrentAge)
		    : TermDefinition.Instance.Hyphen2;
    }

    // 金額の更新
    private void UpdatePurchasableMoney()
    {
	    // A value of -1 covers both an unset selection and an unparsable birthdate.
	    var age = CurrentAge;
	    if (age == -1)
	    {
		    purchasableMoneyText.Text = TermDefinition.Instance.Hyphen2;
		    return;
	    }
	    // The limit comes back as a string. A null, empty or non-numeric string is shown as
	    // limitless, and a numeric one goes through the money format.
	    var amount = GameModel.Current.CpCharger.GetCPPurchaseLimit(age);
	    if (string.IsNullOrEmpty(amount) || !double.TryParse(amount, out double value))
	    {
		    purchasableMoneyText.Text = TermDefinition.Instance.AgeConfirmationPurchasableMoneyLimitless;
	    }
	    else
	    {
		    purchasableMoneyText.Text = string.Format(
			    TermDefinition.Instance.AgeConfirmationPurchasableMoneyFormat, value);
	    }
    }

    // 年齢の変更
    private void OnBirthdateChange(CommonSelectScrollList.Option option)
    {
	    // The three updates read the lists independently, so their order does not change the
	    // result.
	    UpdateAcceptButtonEnabled();
	    UpdateAge();
	    UpdatePurchasableMoney();
    }

    // 決定時処理
    private void OnAcceptButtonTap(ref POINTER_INFO ptr)
    {
        // Only tap events act here. Other pointer events are ignored.
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }
        
        // Without a parsable birthdate, no confirmation dialog opens.
        if (!CurrentBirthdate.HasValue)
        {
            return;
        }

        var year = CurrentBirthdate.Value.Year;
        var month = CurrentBirthdate.Value.Month;
        // RegisterBirthdate is passed as the confirm callback, so the birthdate is read from the
        // lists again when the user confirms.
        GameModel.Current.ShowConfirmDialog(
            string.Format(TermDefinition.Instance.ConfirmRegistrationOfBirthdate, year, month),
            RegisterBirthdate,
            CommonDialogWindow.DialogSize.Small);
    }

    // サーバに誕生日を送信
    private void RegisterBirthdate()
    {
        if (!CurrentBirthdate.HasValue)
        {
            return;
        }

        // The indicator is ended in the completion callback whether or not the request failed. On
        // error, no completion dialog appears and the panel stays open.
        GameModel.Current.IndicatorController.BeginIndicator();
        GameModel.Current.User.SetBirthdate(CurrentBirthdate.Value).OnComplete(
            (Task t) =>
            {
                GameModel.Current.IndicatorController.EndIndicator();
                if (t.Error == null)
                {
                    OpenCompletionOfRegistrationDialog();
                }
            });
    }

    // 誕生日の新規登録完了ダイアログ
    private void OpenCompletionOfRegistrationDialog()
    {
        // The Close button of the completion dialog hides this panel and then closes the dialog
        // itself.
        GameModel.Current.ShowDialog(TermDefinition.Instance.CompleteRegistrationOfBirthdate, 
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, _ =>
			{
				Close();
                GameModel.Current.CloseDialog();
            }, null),
            null,
            CommonDialogWindow.DialogSize.Small);
    }

    private void OnCloseButtonTap(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }
        
        // Closing leaves through the scene changer's Back, not through Close.
        GameModel.Current.SceneChanger.Back();
    }
}
