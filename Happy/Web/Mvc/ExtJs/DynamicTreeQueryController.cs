/*
 * Answers an ExtJs tree request by looking up the requested node, loading either every record or
 * only that node's descendants by its path, and building the tree from that list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Newtonsoft.Json;
using Happy.Data;
using Happy.Events;
using Happy.Extjs;
using Happy.Web.Query;
using Happy.Query;

namespace Happy.Web.Mvc.ExtJs
{
    public abstract class DynamicTreeQueryController<TDynamicQueryService, TId> : DynamicQueryController<TDynamicQueryService, TId> where TDynamicQueryService : IDynamicQueryService where TId : struct
    {
        public ActionResult ReadNode(Guid node, uint? level)
        {
            var descendent = QueryService.SingleOrDefault(node);
            IEnumerable<dynamic> results = null;
            // An unknown node falls back to the whole record set.
            if (descendent == null)
            {
                results = QueryService.FetchAll();
            }
            else
            {
                // The dynamic NodePath is cast to string to pick the overload.
                results = QueryService.FetchDescendents((string)descendent.NodePath, false);
            }
            return TreeResult(TreeBuilder.BuildTree(results.ToList(), node, level));
        }
    }
}
