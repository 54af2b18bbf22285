/*
 * Shows a checkbox dialog of print options for an order form and turns the comma-separated ids it
 * returns into a PrintOptions object of flags and values. That object is stored as indented JSON
 * in a file keyed by the current user, form type, operation type and an aluminium prefix.
 * getOptions calls Load first so the last saved ticks and text values seed the dialog, and falls
 * back to built-in defaults when no file exists. It calls Save after every confirmed dialog,
 * keeping the raw selection and text lists next to the parsed flags so the next call can restore
 * the dialog as it was left.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using SelveLor.Global;
using SelveLor.Style;
using Newtonsoft.Json;

namespace SelveLor.Itqan2024.Helper24.Printing;

public class PrintOptions
{
    /// <summary>
    /// Title is set only when the title row is ticked and the text list reaches index 5; otherwise
    /// it stays null.
    /// </summary>
    public string Title { get; set; }

    public static void Save(string path, PrintOptions opts)
    {
        var json = JsonConvert.SerializeObject(opts, Formatting.Indented);
        // A new install has no UserFiles/TempFiles yet.
        Directory.CreateDirectory(Path.GetDirectoryName(path.Replace('\\', '/')));
        // Backslashes are swapped only to find the directory to create; the file is written at the
        // path as given, replacing any earlier file.
        File.WriteAllText(path, json);
    }

    public static PrintOptions Load(string path)
    {
        // A missing file gives null, which getOptions treats as first use and answers with
        // defaults.
        if (!File.Exists(path))
            return null;

        var json = File.ReadAllText(path);
        return JsonConvert.DeserializeObject<PrintOptions>(json);
    }



    public static async Task<PrintOptions> getOptions(Orders24 form ,bool CostAsk = false
        , bool isAluminium = false, bool isSerial = false
        )
    {
      // The name joins the optional Alm prefix, user id, formType and opType, so each user keeps
      // separate settings per form and per mode; e.g. user 5, formType 1, opType 2 in aluminium
      // mode gives PrintOptions_Alm5_1_2.json.
      string JsonFile=  $"UserFiles\\TempFiles\\PrintOptions_{
            (isAluminium ? "Alm" : "")}{
                UserParameter.CurrentUser.UserId}_{form.formType}_{form.opType}.json";
       

        var saved = Load(JsonFile);

        var listTextBoxVal = new List<string>();


        // liststr and listids are parallel: the label at position i belongs to the id at position
        // i, and every row below is added to both in the same order.
        var liststr = new List<string>{
            "الترقيم"
            ,"الصورة"
            ,"الباركود"
            };
        var listids = new List<string>
        {
            "2"
            , "0"
            , "1"

        };
        List<string> listSelected = new List<string>();

        if (saved!=null)
        {
            // A saved file replaces both the ticked ids and the text values, so the defaults below
            // are used only on first use for this key.
            listSelected = saved.RawSelections.ToList();
            listTextBoxVal = saved.RawTextValues.ToList();
        }
        else
        {
            listSelected = new List<string> {
                "2",
                "0",
                "1",
                "12",
                "13",
                "16"
            };
            // Text values are positional: entries 0 to 5 line up with the first six rows (ids 2,
            // 0, 1, 4, 5, 7), which are always added first, so index 1 holds the picture size, 3
            // the wide item value, 4 the font size and 5 the title.
            listTextBoxVal.Add(null);
            // The picture size default comes from ConfigFiles/Image.txt, trimmed, when that file
            // exists, else 2cm,2cm.
            if (System.IO.File.Exists("ConfigFiles/Image.txt"))
                listTextBoxVal.Add(System.IO.File.ReadAllText("ConfigFiles/Image.txt").Trim());
            else listTextBoxVal.Add("2cm,2cm");
            listTextBoxVal.Add(null);
            listTextBoxVal.Add("2");
            listTextBoxVal.Add("10");
            // The default title is the language string looked up by opType followed by formType.
            var title = Functions.getLangStr($"{form.opType}{form.formType}");
            listTextBoxVal.Add(title);
            listTextBoxVal.Add(null);
            listTextBoxVal.Add(null);
            listTextBoxVal.Add(null);
            listTextBoxVal.Add(null);
            // These conditional nulls use the same conditions that add the cost, production
            // profile and non-aluminium rows below.
            if (CostAsk)
                listTextBoxVal.Add(null);

            if (isAluminium && form.production != null && form.production?.production24.Order2.OrderDetailList.Count>0)
                listTextBoxVal.Add(null);
            listTextBoxVal.Add(null);
            if (!isAluminium)
            {
                listTextBoxVal.Add(null);
                listTextBoxVal.Add(null);
            }

        }


        var listDisabled = new List<string>();

        liststr.Add("توسيع خانة الصنف");
        listids.Add("4");
        liststr.Add("حجم الخط");
        listids.Add("5");
        liststr.Add("العنوان");
        listids.Add("7");
        liststr.Add("الترويسة");
        listids.Add("6");
        liststr.Add("الهاتف");
        listids.Add("8");
        // In aluminium mode id 9 is still listed but handed to the dialog as disabled.
        if (isAluminium)
            listDisabled.Add("9");
        liststr.Add("الرصيد كامل");
        listids.Add("9");

        if (!isAluminium)
        {
            liststr.Add("اظهار الكمية");
            listids.Add("10");
        }

        if (CostAsk)
        {
            liststr.Add("التكلفة");
            listids.Add("3");
        }
         
        // The production profile row appears only in aluminium mode when the form has production
        // order details.
        if (isAluminium && form.production != null && form.production?.production24.Order2.OrderDetailList.Count > 0)
        {
            liststr.Add("طباعة بروفيلات الانتاج");
            listids.Add("11");
        }


        liststr.Add("مربع البيانات");
        listids.Add("12");

        if (!isAluminium)
        {
            liststr.Add("اظهار السعر");
            listids.Add("13");


            liststr.Add("تشفير السعر");
            listids.Add("14");
        }

        if (isSerial)
        {
            liststr.Add("اظهار السيريال");
            listids.Add("15");
        }

        liststr.Add("اظهار الوحدة");
        listids.Add("16");

        // listTextBoxVal is passed in and read again after the dialog returns, so any values the
        // dialog writes into it are what get parsed and saved.
        var options = ListCheckBox.Show(liststr, listids, false, false, "الخيارات",
            false, false, false, listSelected, form.btn_Print, listTextBoxVal, 240, -1, null, true, listDisabled);
        // A null result returns the previously saved options, which is null when no file exists,
        // and nothing is saved.
        if (options == null)
            return saved;
        // The ids are matched whole through Contains on the split array, so 1 does not match 12.
        var box = options.Split(',');

        // ShowInvCost also needs CostAsk, since id 3 is a row only when cost is asked for.
        var opts = new PrintOptions
        {
            RawSelections = box.ToList(),
            RawTextValues = listTextBoxVal.ToList(),

            ShowNumbers = box.Contains("2"),
            ShowPic = box.Contains("0"),
            ShowBarcode = box.Contains("1"),


            ShowInvCost = CostAsk && box.Contains("3"),
            WideItemName = box.Contains("4"),
            FontSizeAccept = box.Contains("5"),


            ShowImageHeaderFooter = box.Contains("6"),
            ShowTitle = box.Contains("7"),
            ShowTelAddress = box.Contains("8"),
            AllowCost = box.Contains("9"),
            ShowQuantity=box.Contains("10"),
            ProfilProduction = box.Contains("11"),
            AccountBox = box.Contains("12"),
            ShowPrice = box.Contains("13"),
            PriceEncrypt = box.Contains("14"),
            ShowSerials = box.Contains("15"),
            ShowUnit = box.Contains("16"),
        };

        // A picture size is taken only with exactly two comma-separated parts, such as 3cm,4cm;
        // otherwise the default 2cm,2cm stays.
        if (opts.ShowPic && listTextBoxVal.Count > 1)
        {
            var pic = listTextBoxVal[1];
            if (!string.IsNullOrWhiteSpace(pic) && pic.Split(',').Length == 2)
                opts.PictureSize = pic;
        }

        if (opts.WideItemName && listTextBoxVal.Count > 3)
        {
            // A value that does not parse, such as an empty box, sets WideItemNameValue to 0
            // rather than keeping the default 2.
            int.TryParse(listTextBoxVal[3], out var vv);
            opts.WideItemNameValue = vv;
        }

        // The font size box holds a bare number, so 12 becomes 12pt.
        if (opts.FontSizeAccept && listTextBoxVal.Count > 4)
            opts.FontSize = listTextBoxVal[4] + "pt";

        if (opts.ShowTitle && listTextBoxVal.Count > 5)
            opts.Title = listTextBoxVal[5];

        // Saved before returning so the next call for the same user, form and mode reopens with
        // these ticks and text values.
        Save(JsonFile, opts);
        return opts;
    }

    /// <summary>
    /// These initialisers apply to keys missing from a JSON file, because deserialisation builds
    /// the object first and then sets only the keys present.
    /// </summary>
    public bool ShowNumbers { get; set; } = true;
    public bool ShowPic { get; set; } = true;
    public bool ShowBarcode { get; set; } = true;

    public bool ShowInvCost { get; set; } = false;
    public bool WideItemName { get; set; } = true;
    public int WideItemNameValue { get; set; } = 2;
    public bool FontSizeAccept { get; set; } = true;
    public string FontSize { get; set; } = "10pt";
    public bool ShowTitle { get; set; } = false;

    public bool AllowCost { get; set; } = true;
    public bool ShowImageHeaderFooter { get; set; } = true;
    public bool ShowTelAddress { get; set; } = true;
    public bool ShowQuantity { get; set; } = true;
    public bool ShowPrice { get; set; } = true;
    public bool PriceEncrypt { get; set; } = false;
    public string PictureSize { get; set; } = "2cm,2cm";
    public bool ProfilProduction { get; set; } = false;
    public bool AccountBox { get; set; } = true;
    public bool ShowSerials { get; set; } = false;

    public bool ShowUnit { get; set; } = false;

    // To store raw selections from ListCheckBox
    public List<string> RawSelections { get; set; } = new List<string>();

    // To store the full textbox vector (nulls included)
    public List<string> RawTextValues { get; set; } = new List<string>();

 
}
