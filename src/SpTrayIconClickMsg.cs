using Microsoft.WindowsCE.Forms;

namespace SpoonAlarm
{
    class SpTrayIconClickMsg : MessageWindow
    {
        public delegate bool BeforeTrayIconClickMsgEventHandler(ref Microsoft.WindowsCE.Forms.Message msg);
        private BeforeTrayIconClickMsgEventHandler m_BeforeTrayIconClickMsgEvent;
        public event BeforeTrayIconClickMsgEventHandler BeforeTrayIconClickMsgEvent
        {
            add { m_BeforeTrayIconClickMsgEvent += value; }
            remove { m_BeforeTrayIconClickMsgEvent -= value; }
        }

        public delegate void AfterTrayIconClickMsgEventHandler(ref Microsoft.WindowsCE.Forms.Message msg);
        private AfterTrayIconClickMsgEventHandler m_AfterTrayIconClickMsgEvent;
        public event AfterTrayIconClickMsgEventHandler AfterTrayIconClickMsgEvent
        {
            add { m_AfterTrayIconClickMsgEvent += value; }
            remove { m_AfterTrayIconClickMsgEvent -= value; }
        }
        protected override void WndProc(ref Microsoft.WindowsCE.Forms.Message m)
        {
            

            // A Before handler that returns true has handled the message: default processing
            // and the After handlers are skipped.
            if (m_BeforeTrayIconClickMsgEvent != null)
            {
                
                
                if (m_BeforeTrayIconClickMsgEvent(ref m))
                    return;
            }
           

            // After handlers run unless a Before handler handled the message. They see the
            // message after default processing.
            base.WndProc(ref m);
            
            

            if (m_AfterTrayIconClickMsgEvent != null)
            {
                
                
                m_AfterTrayIconClickMsgEvent(ref m);
            }
           
            
        }


    }
}
