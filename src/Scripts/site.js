// Posts args as JSON to a page method ("Page.aspx/Method") and hands its answer to done; an answer that is
// a JSON string is parsed, and a failed call answers { Success: false, Message }.
function call(method, args, done) {
    var xhr = new XMLHttpRequest();
    xhr.open('POST', method);
    xhr.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
    xhr.onload = function () {
        var answer = JSON.parse(xhr.responseText), d = answer.d;
        if (xhr.status != 200) d = { Success: false, Message: answer.Message };
        else if (typeof d == 'string' && /^[\[{]/.test(d)) d = JSON.parse(d);
        done(d);
    };
    xhr.send(JSON.stringify(args || {}));
}

// Shows a ResponseMessage through the browser function that the settings name, then calls after.
function notify(response, after) {
    call('DataLoader.aspx/GetActiveNotificationPlugin', {}, function (plugin) {
        window[plugin](response.Message);
        if (after) after();
    });
}

function $(id) { return document.getElementById(id); }

// The values of the inputs with these ids, by id.
function values(ids) {
    var o = {};
    ids.forEach(function (id) { o[id] = $(id).value; });
    return o;
}

// Fills a select from a DataLoader method.
function fill(select, method, valueKey, textKey, after) {
    call('DataLoader.aspx/' + method, {}, function (rows) {
        $(select).innerHTML = rows.map(function (r) { return '<option value="' + r[valueKey] + '">' + r[textKey] + '</option>'; }).join('');
        if (after) after();
    });
}

// Writes rows into a tbody, a cell per key (or function of the row); picking a row calls pick with it.
function table(tbody, rows, keys, pick) {
    $(tbody).innerHTML = '';
    rows.forEach(function (r) {
        var tr = $(tbody).insertRow();
        keys.forEach(function (k) { tr.insertCell().textContent = typeof k == 'function' ? k(r) : r[k]; });
        if (pick) tr.onclick = function () { pick(r); };
    });
}

// Today, or a "/Date(ms)/" value, as dd/MM/yyyy.
function day(value) {
    if (value === null) return '';
    var d = value ? new Date(+/-?\d+/.exec(value)[0]) : new Date();
    return ('0' + d.getDate()).slice(-2) + '/' + ('0' + (d.getMonth() + 1)).slice(-2) + '/' + d.getFullYear();
}

// A deposit, withdrawal or transfer form: accounts (select.account) and currencies to choose from, the first
// account's balance, and Add, Update and Delete buttons that send the fields as the object named key, and the date.
function money(method, key, fields, date) {
    fill('CurrencyCode', 'FillCurrenciesWithDropdown', 'CurrencyCode', 'CurrencyName');
    document.querySelectorAll('select.account').forEach(function (s) {
        fill(s.id, 'FillAccountsWithDropdown', 'CustomerID', 'AccountName', balance);
        s.onchange = balance;
    });
    $(date).value = day();
    ['Add', 'Update', 'Delete'].forEach(function (op) {
        var button = $('buttons').appendChild(document.createElement('button'));
        button.type = 'button';
        button.textContent = op;
        button.onclick = function () {
            var args = { Op: op };
            args[key] = values(fields);
            args[date] = $(date).value;
            call(method, args, function (answer) { notify(answer, balance); });
        };
    });
}

function balance() {
    call('DataLoader.aspx/GetAccountBalanceByAccountNo', { AccountNo: document.querySelector('select.account').value }, function (rows) {
        $('balance').textContent = rows.map(function (r) { return r.CurrencyCode + ' ' + r.Balance; }).join(', ') || 'none';
    });
}
