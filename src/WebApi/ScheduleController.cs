/*
 * Exposes the ScheduleEvents table of the scheduleLSData workspace to a client as flat FormModel
 * records. GetData returns every event. Crud applies one insert, update, remove or batch request
 * and then returns the full table again. Within one server context, Crud handles inserts first,
 * then deletes, then updates. Each of those phases calls SaveChanges on its own. The result list
 * is then read through a second, fresh context, so it reflects what was saved.
 */
using System;
using System.Net.Http;
using System.Collections.Generic;
using System.Web.Http;
using System.Linq;
using System.Web.Http.ModelBinding;
using System.Web.Http.ValueProviders;
using System.Web.Routing;
using Microsoft.LightSwitch.Threading;
using Microsoft.LightSwitch;
using Microsoft.LightSwitch.Framework.Server;
using Microsoft.LightSwitch.Server;
using Microsoft.LightSwitch.Server.Rest;
using LightSwitchApplication;

namespace LightSwitchApplication.WebApi
{
    public class ScheduleController : ApiController
    {
        public IEnumerable<string> Get()
        {
            return new string[] { "value1", "value2" };
        }

        public string Get(int id)
        {
            return "value";
        }

        public void Post([FromBody]string value)
        {
        }

        public void Put(int id, [FromBody]string value)
        {
        }

        public void Delete(int id)
        {
        }

        /// <summary>
        /// AcceptVerbs limits this action to POST, so a GET to api/Schedule/GetData does not reach
        /// it.
        /// </summary>
        [AcceptVerbs("POST")]
        [ActionName("GetData")]
        public List<FormModel> GetData()
        {
            using (var context = ServerApplicationContext.CreateContext())
            {
                // The first ToList runs the query against the data workspace. FormModel objects
                // are then built in memory from the materialized rows.
                var result = (from ScheduleEvent app in context.DataWorkspace.scheduleLSData.ScheduleEvents
                              select new
                              {
                                  app.Id,
                                  app.StartTime,
                                  app.EndTime,
                                  app.AllDay,
                                  app.Recurrence,
                                  app.RecurrenceRule,
                                  app.StartTimeZone,
                                  app.EndTimeZone
                              }).ToList();

                return (from app in result
                        select new FormModel
                        {
                            Id = app.Id,
                            StartTime = app.StartTime,
                            EndTime = app.EndTime,
                            AllDay = app.AllDay,
                            Recurrence = app.Recurrence,
                            RecurrenceRule = app.RecurrenceRule,
                            StartTimeZone = app.StartTimeZone,
                            EndTimeZone = app.EndTimeZone
                        }).ToList();


            }
        }

        /// <summary>
        /// Phases run in the order insert, delete, update. Because each phase saves separately, a
        /// failure in a later phase leaves earlier phases committed. Example: a batch with 2 added,
        /// 1 deleted and 0 changed saves two inserts, then one delete, and skips the update block.
        /// When action is "batch", added, deleted and changed must all be non-null, because each
        /// one's Count is read. Any other action string changes nothing and only returns the list.
        /// </summary>
        [AcceptVerbs("POST")]
        [ActionName("Crud")]
        public List<FormModel> Crud(EditParams param)
        {
            using (var context = ServerApplicationContext.CreateContext())
            {
                if (param.action == "insert" || (param.action == "batch" && param.added.Count > 0))
                {
                    // A single insert is wrapped in a one-item list so that one loop serves both
                    // insert and batch. The client's Id is not copied; the new row's Id comes from
                    // the store when it is saved.
                    foreach (FormModel value in param.action == "insert" ? new List<FormModel> { param.value } : param.added.ToList())
                    {
                        var eventObj = context.DataWorkspace.scheduleLSData.ScheduleEvents.AddNew();
                        eventObj.StartTime = value.StartTime;
                        eventObj.EndTime = value.EndTime;
                        eventObj.Recurrence = value.Recurrence;
                        eventObj.AllDay = value.AllDay;
                        eventObj.RecurrenceRule = value.RecurrenceRule;
                        eventObj.StartTimeZone = value.StartTimeZone;
                        eventObj.EndTimeZone = value.EndTimeZone;
                    }

                    // Inserts are committed here, before any deletes or updates are applied.
                    context.DataWorkspace.scheduleLSData.SaveChanges();
                }
                if ((param.action == "batch" && param.deleted.Count > 0) || param.action == "remove")
                {
                    if (param.action == "remove")
                    {
                        // The key string is converted with Convert.ToInt32. A non-numeric key
                        // throws FormatException, while a null key becomes 0. The whole table is
                        // loaded into memory and then filtered, and a key that matches no row is
                        // ignored.
                        var obj = (from c in context.DataWorkspace.scheduleLSData.ScheduleEvents.Cast<ScheduleEvent>().ToList()
                                   where c.Id == Convert.ToInt32(param.key)
                                   select c).FirstOrDefault();
                        if (obj != null)
                        {
                            obj.Delete();
                        }
                    }
                    else
                    {
                        // Each deleted item is matched only by its Id; items with no matching row
                        // are skipped.
                        foreach (FormModel app in param.deleted)
                        {
                            var obj = (from c in context.DataWorkspace.scheduleLSData.ScheduleEvents.Cast<ScheduleEvent>().ToList()
                                       where c.Id == app.Id
                                       select c).FirstOrDefault();
                            if (obj != null)
                            {
                                obj.Delete();
                            }
                        }
                    }
                    context.DataWorkspace.scheduleLSData.SaveChanges();
                }
                if ((param.action == "batch" && param.changed.Count > 0) || param.action == "update")
                {
                    foreach (FormModel value in param.action == "update" ? new List<FormModel> { param.value } : param.changed.ToList())
                    {
                        // The Count check confirms a row exists, so the Single call below is not
                        // reached when there are no matches. Changed items whose Id is missing are
                        // skipped.
                        var filterobj = context.DataWorkspace.scheduleLSData.ScheduleEvents.Cast<ScheduleEvent>().Where(c => c.Id == value.Id);
                        if (filterobj.Count() > 0)
                        {
                            var obj = (from ScheduleEvent c in context.DataWorkspace.scheduleLSData.ScheduleEvents
                                       where c.Id == value.Id
                                       select c).Single();
                            // All seven editable fields are overwritten, so a null in the request
                            // clears the stored value.
                            obj.StartTime = value.StartTime;
                            obj.EndTime = value.EndTime;
                            obj.Recurrence = value.Recurrence;
                            obj.AllDay = value.AllDay;
                            obj.RecurrenceRule = value.RecurrenceRule;
                            obj.StartTimeZone = value.StartTimeZone;
                            obj.EndTimeZone = value.EndTimeZone;
                        }
                    }
                    context.DataWorkspace.scheduleLSData.SaveChanges();
                }
            }

            // The fresh context reads the table after every save. The whole table is returned, not
            // just the rows that changed.
            using (var context = ServerApplicationContext.CreateContext())
            {
                var result = (from ScheduleEvent app in context.DataWorkspace.scheduleLSData.ScheduleEvents
                              select new
                              {
                                  app.Id,
                                  app.StartTime,
                                  app.EndTime,
                                  app.AllDay,
                                  app.Recurrence,
                                  app.RecurrenceRule,
                                  app.StartTimeZone,
                                  app.EndTimeZone
                              }).ToList();

                return (from app in result
                        select new FormModel
                        {
                            Id = app.Id,
                            StartTime = app.StartTime,
                            EndTime = app.EndTime,
                            AllDay = app.AllDay,
                            Recurrence = app.Recurrence,
                            RecurrenceRule = app.RecurrenceRule,
                            StartTimeZone = app.StartTimeZone,
                            EndTimeZone = app.EndTimeZone
                        }).ToList();
            }
        }

        /// <summary>
        /// Carries one event between client and server. AllDay and Recurrence are nullable,
        /// matching the entity properties they are copied to and from.
        /// </summary>
        public class FormModel
        {
            public int Id { get; set; }

            public System.DateTime StartTime { get; set; }

            public System.DateTime EndTime { get; set; }

            public System.Nullable<bool> AllDay { get; set; }

            public System.Nullable<bool> Recurrence { get; set; }

            public string RecurrenceRule { get; set; }

            public string StartTimeZone { get; set; }

            public string EndTimeZone { get; set; }
        }

        /// <summary>
        /// Request body for Crud. "insert" and "update" read value, "remove" reads key, and "batch"
        /// reads added, changed and deleted.
        /// </summary>
        public class EditParams
        {
            public string key
            {
                get;

                set;
            }

            public string action
            {
                get;

                set;
            }

            public virtual ICollection<FormModel> added
            {
                get;

                set;
            }

            public virtual ICollection<FormModel> changed
            {
                get;

                set;
            }

            public virtual ICollection<FormModel> deleted
            {
                get;

                set;
            }

            public FormModel value
            {
                get;

                set;
            }
        }
    }

}
