/*
 * Checks a SuperDog key feature and records each successful check in a queue that getKeyNum later
 * drains in call order. CheckKeyStatus logs in to the feature given by id with a vendor code,
 * enqueues the text of 1000 + id on success, and logs out, while getKeyNum removes at most one
 * entry per call.
 */
using SuperDog;
using System.Collections.Generic;

namespace DALBENIA
{
    class DogUtil
    {
        /// <summary>
        /// Holds one entry per successful CheckKeyStatus call; id 5 adds "1005".
        /// </summary>
        Queue<string> IsInTimeQueue = new Queue<string>();

        public  bool  CheckKeyStatus(int id)
        {
          
            int a = 1000 + id;
            // 使用 DogFeature 的 FromFeature 方法构造 feature 参数
            DogFeature dogFeature = DogFeature.FromFeature(id);

            // 登录指定的 feature
            Dog guardant = new Dog(dogFeature);
            string str_vcode = "<vendor_code><developer_id value=\"1151505\"/><preferences>"
                                 + "<product id=\"Guardant.Sentinel.1151505.$(FEATURE_ID)\">"
                                     + "<product_version  min=\"1\"/>"
                                     + "<feature_version  min=\"1\"/>"
                                     + "<name  locale=\"en\">Virgo</name>"
                                     + "<name  locale=\"ru\">Дева</name>"
                                     + "<description  locale=\"en\">Virgo</description>"
                                     + "<description  locale=\"ru\">Дева</description>"
                                     + "<image  href=\"Blueprint.gif\"/>"
                                 + "</product>"
                             + "</preferences></vendor_code>";
                DogStatus status = guardant.Login(str_vcode);
                if (status != DogStatus.StatusOk)
                {
                    // A failed login returns false before anything is queued, so the queue only
                    // grows for keys that were found.
                    return false;
                }

                IsInTimeQueue.Enqueue(a.ToString());

                // 退出授权
                status = guardant.Logout();
                return true;
        }

        public int getKeyNum(int id)
        {
                // 从队列中拿状态，因为要一个一个来，前面点击了哪个，就拿对应状态时的相应信息
                string strStatusId = "";
                // An empty queue leaves strStatusId empty, which never matches 1000 + id.
                if (IsInTimeQueue.Count > 0)
                {
                    strStatusId = IsInTimeQueue.Dequeue();
                }
            int a = 1000 + id;
            // Both this match and the fall-through return 1, so the dequeued value changes only
            // how many entries remain.
            if (strStatusId == a.ToString())
                {
                   
                    return 1;
                }
            
            return 1;
            
        }
    }
}
