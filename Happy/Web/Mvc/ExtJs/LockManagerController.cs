/*
 * Exposes the pessimistic lock manager to ExtJS clients and uses the ASP.NET session ID as the
 * lock owner, which ties each lock to one browser session.
 */
using Happy.PessimisticLock;
using System.Web.Mvc;

namespace Happy.Web.Mvc.ExtJs
{
    public sealed class LockManagerController : ExtJsController
    {
        const double DefaultExpirationMinute = 30;
        private readonly ILockManager _lockManager;

        public LockManagerController(ILockManager lockManager)
        {
            _lockManager = lockManager;
        }

        public ActionResult AcquireLock(string entity, string key, double? minute)
        {
            // 隐式激活Session，防止session失效
            Session["SessionID"] = Session.SessionID;

            // If the client sends no minute value, the lock expires after DefaultExpirationMinute,
            // which is 30 minutes. The manager's boolean answer is returned as success.
            var result = _lockManager.AcquireLock(entity, key, Session.SessionID,
                new DateTimeExpirationPolicy(minute ?? DefaultExpirationMinute));

            return NewtonsoftJson(new { success = result });
        }

        public ActionResult ReleaseLock(string entity, string key)
        {
            // 隐式激活Session，防止session失效
            Session["SessionID"] = Session.SessionID;

            _lockManager.ReleaseLock(entity, key, Session.SessionID);

            // The reply does not depend on what ReleaseLock did; success is true unless the call
            // throws.
            return NewtonsoftJson(new { success = true });
        }
    }
}
