// Calls a page method ("Page.aspx/Method"); done gets its answer, parsed where it is JSON, or the failure.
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

// A table of rows, a column per property, into the element id; picking a row calls pick with its index.
function grid(id, rows, pick) {
    var keys = Object.keys(rows[0] || {});
    $(id).innerHTML = '<table border="1"><tr><th>' + keys.join('</th><th>') + '</th></tr></table>';
    rows.forEach(function (r, i) {
        var tr = $(id).firstChild.insertRow();
        keys.forEach(function (k) { tr.insertCell().textContent = r[k]; });
        if (pick) tr.onclick = function () { pick(i); };
    });
}

// Today, or a "/Date(ms)/" value, as dd/MM/yyyy.
function day(value) {
    if (value === null) return '';
    var d = value ? new Date(+/-?\d+/.exec(value)[0]) : new Date();
    return ('0' + d.getDate()).slice(-2) + '/' + ('0' + (d.getMonth() + 1)).slice(-2) + '/' + d.getFullYear();
}

// A deposit, withdrawal or transfer form: accounts (select.account), currencies, the first account's balance,
// and Add, Update and Delete buttons.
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

// The account balances, from a DataLoader method or else from GET api/posting.
function balances(method) {
    if (method) return call(method, {}, function (rows) { grid('balances', rows); });
    var xhr = new XMLHttpRequest();
    xhr.open('GET', 'api/posting');
    xhr.onload = function () { grid('balances', JSON.parse(xhr.responseText)); };
    xhr.send();
}

// A statement page: account, dates, the hidden texts that the exports print, and the Show button.
function statement(method) {
    fill('AccountNo', 'FillAccountsWithDropdown', 'CustomerID', 'AccountName');
    $('txtStartDate').value = '01' + day().slice(2);
    $('txtEndDate').value = day();
    $('txtStartDate').oninput = $('txtEndDate').oninput = function () {
        $('hdnDateParams').value = 'From ' + $('txtStartDate').value + ' to ' + $('txtEndDate').value;
        $('hdnReportFooter').value = 'Printed on ' + day();
    };
    $('txtEndDate').oninput();
    $('show').onclick = function () {
        call(method, { AccountNo: $('AccountNo').value, StartDate: $('txtStartDate').value, EndDate: $('txtEndDate').value }, function (rows) { grid('rows', rows || []); });
    };
}
