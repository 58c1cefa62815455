/*
 * Shapes the JSON envelopes that ExtJS clients read. Every helper sets success to true and puts
 * the data under items (plus total when paging), nodes for trees, or item for a single record, all
 * written through NewtonsoftJson.
 */
using Happy.Web.Mvc.ExceptionHanding;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

namespace Happy.Web.Mvc.ExtJs
{
    public abstract class ExtJsController : AjaxController
    {
        /// <summary>
        /// total is the full row count across all pages, not the number of entries in items.
        /// </summary>
        protected ActionResult PageResult(IEnumerable<dynamic> items, long total)
        {
            return NewtonsoftJson(new
            {
                success = true,
                items = items,
                total = total
            });
        }

        protected ActionResult FetchResult(IEnumerable<dynamic> items)
        {
            return NewtonsoftJson(new
            {
                success = true,
                items = items,
            });
        }

        protected ActionResult TreeResult(IEnumerable<dynamic> nodes)
        {
            return NewtonsoftJson(new
            {
                success = true,
                nodes = nodes,
            });
        }

        protected ActionResult SingleResult(dynamic item)
        {
            return NewtonsoftJson(new
            {
                success = true,
                item = item,
            });
        }
    }
}
