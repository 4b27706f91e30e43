/*
 * Builds a GridSettings from the request's value provider. Paging and sort values are read one by
 * one with defaults. Search rules come either from the filters JSON or from the single-field
 * searchField, searchOper and searchString values, which are wrapped into a one-rule filter.
 */
using System.Web.Mvc;
using System.Web.Script.Serialization;

namespace EmailMarketting.MVC.Web.Models.Grid
{
    /// <summary>
    /// Reads jqGrid's request values page, rows, sidx, sord, _search and filters (or the
    /// single-field searchField, searchString, searchOper) into a GridSettings.
    /// </summary>
    public class GridModelBinder : IModelBinder
    {
        public object BindModel(ControllerContext controllerContext, ModelBindingContext bindingContext)
        {
            IValueProvider values = bindingContext.ValueProvider;
            int page, rows;
            bool isSearch;
            GridSettings grid = new GridSettings();
            // A missing, non-numeric or non-positive page gives page 1, and rows falls back to 10
            // in the same cases.
            grid.PageIndex = int.TryParse(Get(values, "page"), out page) && page > 0 ? page : 1;
            grid.PageSize = int.TryParse(Get(values, "rows"), out rows) && rows > 0 ? rows : 10;
            grid.SortColumn = Get(values, "sidx");
            grid.SortOrder = Get(values, "sord");
            // Only a _search value that parses as true, in any casing, turns searching on.
            grid.IsSearch = bool.TryParse(Get(values, "_search"), out isSearch) && isSearch;

            if (grid.IsSearch)
            {
                // When both forms are present, the filters JSON takes precedence over the
                // single-field values.
                string filters = Get(values, "filters");
                if (!string.IsNullOrEmpty(filters))
                {
                    grid.Where = new JavaScriptSerializer().Deserialize<Filter>(filters);
                }
                else if (!string.IsNullOrEmpty(Get(values, "searchField")))
                {
                    // The single-field form becomes an AND group holding one rule.
                    grid.Where = new Filter
                    {
                        groupOp = "AND",
                        rules = new[]
                        {
                            new Rule
                            {
                                field = Get(values, "searchField"),
                                op = Get(values, "searchOper"),
                                data = Get(values, "searchString")
                            }
                        }
                    };
                }
            }
            return grid;
        }

        private static string Get(IValueProvider values, string key)
        {
            ValueProviderResult result = values.GetValue(key);
            // Null when the key is absent from the request.
            return result == null ? null : result.AttemptedValue;
        }
    }
}
