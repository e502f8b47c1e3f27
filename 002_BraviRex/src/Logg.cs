using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace BraviRex
{
    /// <summary>
    /// Класс для работы с логом
    /// </summary>
    public class Logg
    {
        /// <summary>
        /// New messages go to index 0, so entries past this index are the oldest.
        /// </summary>
        private const int max_log = 10000;
        private EventHandler CollectionChanged;
        
        /// <summary>
        /// Тип события
        /// </summary>
        public enum LogMessageType
        { 
            System = 1,
            Warning,
            Error
        }

        /// <summary>
        /// Объект сообщения в логе
        /// </summary>
        public class Message
        {
            /// <summary>
            /// Тип сообщения
            /// </summary>
            public LogMessageType type { get; set; }
            /// <summary>
            /// Время возникновения сообщения
            /// </summary>
            public DateTime time = DateTime.Now;
            /// <summary>
            /// Текст сообщения
            /// </summary>
            public string message { get; set; }
        }

        /// <summary>
        /// Событие активации при добавлении сообщения в лог
        /// </summary>
        public event EventHandler CollectionChange
        {
            // Synchronized accessors lock on the Logg instance while the handler list changes.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                CollectionChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                CollectionChanged -= value;
            }
        }

        /// <summary>
        /// Лог сообщений
        /// </summary>
        public List<Message> LogMessages = new List<Message>();

        /// <summary>
        /// Создание нового сообщения и добавление его в лог
        /// </summary>
        /// <param name="message">Текст сообщения</param>
        /// <param name="type">Тип сообщения</param>
        public void CreateMessage(string message, LogMessageType type)
        {
            if (LogMessages == null) LogMessages = new List<Message>();
            // Trimming happens before the insert and drops at most one item, so the list holds up
            // to 10001 entries. At 10001, one is removed and one is added.
            if (LogMessages.Count > max_log)
            {
                LogMessages.RemoveAt(max_log);
            }
            Message m = new Message();
            m.message = message;
            m.type = type;
            LogMessages.Insert(0,m);
            // Handlers get a fresh object as sender, not the log itself.
            if(CollectionChanged != null)
                CollectionChanged(new object(),new EventArgs());
        }        
    }
}
