using System;
using System.Drawing;
using System.ComponentModel;

namespace System.Windows.Forms
{
    public class ComboBox2 : ComboBox
    {
        /// <summary>
        ///     Вкл./Выкл. autocomplite
        /// </summary>
        private bool autoComplete = true;
        public bool AutoComplete { get { return autoComplete; } set { autoComplete = value; } }
        /// <summary>
        ///     подавление после бакспейса\делита
        /// </summary>
        private bool m_bNoComplite;
        /// <summary>
        /// Completes the typed text with the first item whose text starts with it, ignoring case,
        /// and selects the added tail so the next keystroke replaces it. Example: typing "ms" with
        /// item "MSFT" gives Text "MSFT" with "FT" selected.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!autoComplete || m_bNoComplite)
            {
                // if string.IsNullOrEmpty(Text) - set SelectedIndex = -1
                if (string.IsNullOrEmpty(Text))
                {
                    SelectedIndex = -1;
                }
                // The suppression lasts for one text change only, so typing afterwards completes
                // again.
                m_bNoComplite = false;
                return;
            }

            // Selection and text are read only while the control's handle exists; otherwise the
            // change is left as typed.
            if (!IsHandleCreated) { return; }

            int nStart = SelectionStart;
            int length = SelectionLength;
            string curText = Text;
            int index = -1;

            // find where the current text starts in the items
            foreach (object x in Items)
            {
                if (x.ToString().ToUpperInvariant().IndexOf(
                    curText.ToUpperInvariant(), StringComparison.Ordinal) == 0)
                {
                    index = Items.IndexOf(x);
                    break;
                }
            }
            if (index == -1)
            {
                // no matches found - restore state and ignore message
                SelectionLength = length;
                SelectionStart = nStart;
                return;
            }
            m_bNoComplite = true;
            // m_bNoComplite is raised around the SelectedIndex assignment because setting it
            // rewrites Text and re-enters OnTextChanged; with the flag set, that nested call only
            // clears it and returns instead of completing again.
            SelectedIndex = index;
            m_bNoComplite = false;
            // select the portion of the text that was auto-completed
            SelectionStart = nStart;
            // Selects from the caret to the end, i.e. only the characters added by completion.
            SelectionLength = Text.Length - SelectionStart;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Delete or Backspace suppresses exactly one completion pass; otherwise the removed
            // characters would be filled back in at once.
            if (e.KeyData == Keys.Delete || e.KeyData == Keys.Back) m_bNoComplite = true;
        }

        private Color cDisableColor = System.Drawing.SystemColors.GrayText;

        [Browsable(true)]
        [Description("Цвет текста откюченого элемента")]
        public Color DisableTextColor
        {
            set { cDisableColor = value; }
            get { return cDisableColor; }
        }

        /// <summary>
        /// Функция вызывается при отрисовке элемента ComboBox2
        /// Используется для выделения элементов цветом
        /// </summary>
        /// <param name="e">Аргументы отрисовки</param>
        protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
        {
            //Отрисовываем обычный фон
            e.DrawBackground();

            // Определяем позицию в списке
            // Если элемент не определен то выходим из процедуры
            if (e.Index == -1) return;

            // Рисуем фокус если надо
            if (e.State == DrawItemState.Focus)
                e.DrawFocusRectangle();

            // Берем объект
            object item = Items[e.Index];
            // Определяем, что он Disebled
            bool bDisableit = GetItemDisabled(e.Index);
            // Если он отключен мы будем рисовать его серым цветом,
            // если нет - текущим цветом обьекта
            Color colorDraw = (bDisableit) ? DisableTextColor : e.ForeColor;

            // Рисуем текст
            e.Graphics.DrawString( GetItemText(item), e.Font, new SolidBrush(colorDraw), e.Bounds );
        }

        /// <summary>
        /// Функция используется для проверки, находится ли елемент в списке в неактивном состоянии
        /// </summary>
        /// <param name="index">Порядковый номер элемента в списке</param>
        /// <returns>Состояние элемента</returns>
        public bool GetItemDisabled(int index)
        {
            // Out-of-range indexes, including -1 for no selection, count as enabled.
            if (index < 0 || index >= Items.Count) return false;

            // Only ComboBoxItem2 entries can be disabled; plain objects are always enabled.
            if (!(Items[index] is ComboBoxItem2)) return false;

            return ((ComboBoxItem2)Items[index]).Disabled;
        }

        /// <summary>
        /// Для избежания выбора Disabled элементов необходимо переопределить эту функцию
        /// </summary>
        /// <param name="e">аргументы</param>
        int oldIndex = 0;
        /// <summary>
        /// A disabled item is never reported: the base event is skipped and the last accepted index
        /// is restored, which raises this override again with an enabled index. oldIndex starts at
        /// 0, so the first item is the fallback.
        /// </summary>
        protected override void OnSelectedIndexChanged(System.EventArgs e)
        {
            if(!GetItemDisabled(this.SelectedIndex))
            {
                base.OnSelectedIndexChanged(e);
                oldIndex = this.SelectedIndex;
            }
            else
                this.SelectedIndex = oldIndex;// Если пробуют выбрать недоступный элемент восстанавливаем прежний
        }

        /// <summary>
        /// Функция Добавляет элементы класса ComboBoxItem2 в список
        /// </summary>
        /// <param name="valueItems">Массив строк добавляемых в список</param>
        public void AddItem2(string[] valueItems)
        {
            for (int i = 0; i < valueItems.Length; ++i)
            {
                // Добавляем новый элемент
                Items.Add(new ComboBoxItem2(valueItems[i]));
            }
        }

        /// <summary>
        /// Функция устанавливает состояние элемента
        /// </summary>
        /// <param name="index"> Порядковый номер элемента</param>
        /// <param name="enabled"> Активно или нет</param>
        public void SetItemState(int index, bool enabled)
        {
            // A negative index is not filtered here and reaches the Items indexer.
            if (index >= Items.Count) return;

            if (!(Items[index] is ComboBoxItem2)) return;

            ((ComboBoxItem2)Items[index]).Disabled = !enabled; 

            // Disabling the selected item moves the selection to the first item; if that one is
            // disabled too, OnSelectedIndexChanged restores the previous index instead.
            if(!enabled && index == this.SelectedIndex)// Если отключаем активный элемент, ставим первый
                this.SelectedIndex = 0;

        }
    }
}
