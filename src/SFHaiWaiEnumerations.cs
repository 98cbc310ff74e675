/*
 * Fixed value sets for who pays, which currency and which unit of measure, with Display names
 * giving each member a second label.
 */
using System.ComponentModel.DataAnnotations;

namespace JSON.GTA.Logistics.SFHaiWai
{
    /// <summary>
    /// Numbering starts at 1, so a default PayMethod value of 0 matches no named member.
    /// </summary>
    public enum PayMethod
    {
        寄方付 = 1,
        收方付 = 2,
        第三方付 = 3
    }
    /// <summary>
    /// Values run from 0 in declaration order, so reordering members changes their numbers.
    /// </summary>
    public enum CurrencyCode
    {
        [Display(Name = "人民币")]
        CNY,
        [Display(Name = "港币")]
        HKD ,
        [Display(Name = "美元")]
        USD,
        [Display(Name = "新台币")]
        NTD,
        [Display(Name = "卢布")]
        RUB,
        [Display(Name = "欧元")]
        EUR,
        [Display(Name = "澳门元")]
        MOP,
        [Display(Name = "新元")]
        SGD ,
        [Display(Name = "日元")]
        JPY ,
        [Display(Name = "韩元")]
        KRW ,
        [Display(Name = "马币")]
        MYR ,
        [Display(Name = "越南盾")]
        VND ,
        [Display(Name = "泰铢")]
        THB ,
        [Display(Name = "澳大利亚元")]
        AUD ,
        [Display(Name = "图格里克")]
        MNT

    }
    /// <summary>
    /// Member names are Chinese labels here, and the Display names hold the short unit codes.
    /// </summary>
    public enum UnitCode
    {
        [Display(Name = "MTR")]
        米,
        [Display(Name = "DZN")] 
        打,
        [Display(Name = "KG")] 
        公斤,
        [Display(Name = "PCE")] 
        件,
        [Display(Name = "SET")] 
        套,
        [Display(Name = "PR")] 
        双,
        [Display(Name = "EA")] 
        单个,
        [Display(Name = "BOX")] 
        箱
    }
}
