using System.Web.Mvc;

namespace EmailMarketting.MVC.Web.Models.Grid
{
    /// <summary>
    /// Paging, sort and search state of one jqGrid request, bound by GridModelBinder.
    /// </summary>
    [ModelBinder(typeof(GridModelBinder))]
    public class GridSettings
    {
        public bool IsSearch { get; set; }
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public string SortColumn { get; set; }
        public string SortOrder { get; set; }
        public Filter Where { get; set; }
    }

    /// <summary>
    /// jqGrid's search filter: {"groupOp":"AND","rules":[{"field":..,"op":..,"data":..}]}.
    /// The member names follow the JSON.
    /// </summary>
    public class Filter
    {
        public string groupOp { get; set; }
        public Rule[] rules { get; set; }
    }

    public class Rule
    {
        public string field { get; set; }
        public string op { get; set; }
        public string data { get; set; }
    }
}
