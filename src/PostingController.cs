/*
 * Web API controller reached at api/posting. GET returns the balance preview from DailyPostingBL.
 * POST, PUT and DELETE accept requests but do nothing.
 */
using BLL;
using BOL;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;

namespace MeldeVel
{
    public class PostingController : ApiController
    {
        public IEnumerable<object> Get()
        {
            return new DailyPostingBL().PreviewBalancesBeforeJournalClosing();
        }

        public void Post([FromBody] string value)
        {
        }

        public void Put(int id, [FromBody] string value)
        {
        }

        public void Delete(int id)
        {
        }
    }
}
